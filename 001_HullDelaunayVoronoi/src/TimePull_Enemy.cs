/*
 * Enemy-side time-pulling card. In battle, a real owner shows the centered effect and calls
 * PullTime_Enemy, while a virtual owner calls TimeWork_EnemyPull. AfterWork raises a virtual
 * owner's AI action value and clears the effect state.
 */
using UnityEngine;

public class TimePull_Enemy : Card
{
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    public override void Work()
    {
        if (GameSceneManager.instance.isBattleNow == false)
        {
            return;
        }

        if (owner.isVirtual == false)
        {
            EffectManager.instance.InsCardCenterWithEffect(mainCard, CardEffectNameEnum.CardEffect_4_CardTimeWhite);
            TimeManager.instance.PullTime_Enemy(this);
        }
        else
        {
            TimeManager.instance.TimeWork_EnemyPull(this);
        }
    }

    public override void AfterWork()
    {
        if (owner.isVirtual == true)
        {
            // Adds three per unused owner second at the timeline's front; 5 such seconds add 15,
            // and none adds nothing.
            owner.ai.nowAction.value += TimeManager.instance.timeline.GetTime(owner.isPlayer, 0) * 3f;
        }

        GameSceneManager.instance.isEffectNow = false;
        if (owner.isVirtual == false)
        {
            EffectManager.instance.DestroyCenterCard();
        }
        base.AfterWork();
    }

}
