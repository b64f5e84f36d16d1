/*
 * Card that pulls time, during battle only. A real owner shows the centered card effect and calls
 * PullTime, while a virtual owner calls TimeWork_Pull. AfterWork clears the effect flag and, for a
 * real owner, the centered card before the base cleanup.
 */
using UnityEngine;

public class TimePull : Card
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
            TimeManager.instance.PullTime(this);
        }
        else
        {
            TimeManager.instance.TimeWork_Pull(this);
        }
    }

    public override void AfterWork()
    {
        GameSceneManager.instance.isEffectNow = false;
        if (owner.isVirtual == false)
        {
            EffectManager.instance.DestroyCenterCard();
        }
        base.AfterWork();
    }
}
