/*
 * Enemy-side time-making card. In battle, a real owner shows the centered effect and calls
 * MakeTime_Enemy, while a virtual owner calls TimeWork_EnemyMake. AfterWork raises a virtual
 * owner's AI action value, then clears the effect flag and the centered card.
 */
using UnityEngine;

public class TimeMake_Enemy : Card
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
            TimeManager.instance.MakeTime_Enemy(this);
        }
        else
        {
            TimeManager.instance.TimeWork_EnemyMake(this);
        }
    }

    public override void AfterWork()
    {
        //적은 전투턴에서 다음 시간초에 행동
        if (owner.isVirtual == true)
        {
            // GetTime counts the owner's unused seconds at the front of the timeline, so 4 such
            // seconds add 12.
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
