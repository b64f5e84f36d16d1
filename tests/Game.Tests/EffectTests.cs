/*
 * Checks CharacterInfo's effect list: a second InsEffect of a live effect adds nothing, while a
 * copy whose end has started lets a new one in and is gone once its end plays out. A second test
 * checks that StageSlowEffectController halves its child animators' speed and leaves the stage's
 * own at 1.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Character effects: one live copy of an effect at a time, until its end starts.
    public class EffectTests : GameTest
    {
        [Fact]
        public void EffectIsNotDoubledUntilItsEndStarts()
        {
            StartMain();
            CharacterInfo info = SceneFile.New("Character").AddComponent<CharacterInfo>();
            // Effects are placed at a target registered for their position type; this registers a
            // Center target on a child object.
            info.effectPosList.Add(new CharacterInfo.EffectPosInfo { type = Card.EffectPosType.Center, target = SceneFile.New("Centre", info.transform) });

            info.InsEffect(EffectNameEnum.Effect_3_BarrierNormal, Card.EffectPosType.Center);
            info.InsEffect(EffectNameEnum.Effect_3_BarrierNormal, Card.EffectPosType.Center);
            // Two inserts, one entry: the second is refused while the first lives.
            EffectInfo first = Assert.Single(info.effectInfoList);
            Assert.Equal(3, first.index);
            Assert.Same(info, first.owner);

            info.DestroyEffect(EffectNameEnum.Effect_3_BarrierNormal);
            info.InsEffect(EffectNameEnum.Effect_3_BarrierNormal, Card.EffectPosType.Center);

            // DestroyEffect marks the copy as ending rather than removing it at once, so the list
            // holds both copies.
            Assert.True(first.isDestroyNow);
            Assert.Equal(2, info.effectInfoList.Count);
            EnginePlayer.RunSeconds(1.5f);
            // Unity's == compares a destroyed object equal to null: within 1.5 s the first copy is
            // destroyed and the new one lives.
            Assert.True(first == null);
            Assert.False(info.effectInfoList[1] == null);
        }

        [Fact]
        public void StageSlowdownSlowsTheChildrenButNotTheStageItself()
        {
            GameObject stage = SceneFile.New("Stage");
            Animator own = stage.AddComponent<Animator>();
            StageSlowEffectController controller = stage.AddComponent<StageSlowEffectController>();
            SceneFile.Fill(controller);
            Animator child = SceneFile.Add<Animator>("Enemy", stage.transform);
            // One frame lets the new components start before the slowdown is set.
            EnginePlayer.Frame();

            controller.SetChildrenSpeed(true);

            Assert.Equal(0.5f, child.speed);
            Assert.Equal(1f, own.speed);
        }
    }
}
