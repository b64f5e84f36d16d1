/*
 * Two turn-rule tests: a player turn end raised through the condition manager, with a time-flow
 * trigger on a player-owned card, clears the effect manager's centre card after one frame; and the
 * timeline's calls without trailing arguments give the same results as calls that pass the
 * defaults.
 */
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Battle turns: the timeline's seconds and the triggers a turn end reaches.
    public class BattleRuleTests : GameTest
    {
        [Fact]
        public void TurnEndFromConditionManagerRemovesTheAutoCastCentreCard()
        {
            StartMain();
            GameObject passive = new GameObject("Passive");
            passive.AddComponent<Card>().owner = GameSceneManager.instance.player;
            ConditionManager.instance.triggerList.Add(passive.AddComponent<Trigger_TimeFlow>());
            // The centre card only has to be a live object; the test checks that after the turn
            // end and one frame the reference compares equal to null.
            EffectManager.instance.centerCardIns = new GameObject("CenterCard");

            ConditionManager.instance.ActiveTrigger_Player(TriggerEnum.Turn_PEnd, true);
            // The check comes after one frame, so the removal may happen during that frame rather
            // than inside the trigger call.
            EnginePlayer.Frame();

            Assert.True(EffectManager.instance.centerCardIns == null);
        }

        [Fact]
        public void TimelineCallsWithoutTrailingArgumentsUseTheCallersDefaults()
        {
            Timeline timeline = SceneFile.Add<Timeline>("Timeline");
            timeline.AddTime(true, -1, 3);
            timeline.AddTime(false, -1, 2, true);
            timeline.AddTime(true, -1, 2, true);

            Assert.False(timeline.timeInfoList[2].isMarker);
            Assert.True(timeline.timeInfoList[4].isMarker);
            Assert.Equal(3, timeline.GetTime(true));
            Assert.Equal(timeline.GetTime(false, 0), timeline.GetTime(false));
            Assert.Equal(0, timeline.GetTime(false));
            Assert.Equal(3, timeline.GetTargetIndex(false, 0));
            Assert.Equal(timeline.GetTargetIndex(true, 1, false), timeline.GetTargetIndex(true, 1));
            Assert.Equal(5, timeline.GetTargetIndex(true, 1));

            // Marking the first entry used lowers GetTime(true) from 3 to 2, so the test expects
            // used entries to drop out of that count.
            timeline.timeInfoList[0].isUsed = true;
            Assert.Equal(2, timeline.GetTime(true));
        }
    }
}
