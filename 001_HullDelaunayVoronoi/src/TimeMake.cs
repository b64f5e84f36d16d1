/*
 * Card that makes time, during battle only. A real owner shows the centered card effect and calls
 * MakeTime, while a virtual owner goes straight to TimeWork_Make. AfterWork clears the effect flag
 * and, for a real owner, the centered card before the base cleanup.
 */
using UnityEngine;

public class TimeMake : Card
{
    public int secondAfter;

    void Start()
    {

    }
    void Update()
    {
        
    }

    public override void Work()
    {
        if(GameSceneManager.instance.isBattleNow == false)
        {
            return;
        }

        if(owner.isVirtual == false)
        {
            EffectManager.instance.InsCardCenterWithEffect(mainCard, CardEffectNameEnum.CardEffect_4_CardTimeWhite);
            TimeManager.instance.MakeTime(this);
        }
        else
        {
            TimeManager.instance.TimeWork_Make(this);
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
