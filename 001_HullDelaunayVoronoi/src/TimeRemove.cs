/*
 * Card that removes time, during battle only. A real owner shows the centered card effect and
 * calls RemoveTime, while a virtual owner calls TimeWork_Remove. AfterWork clears the effect flag
 * and, for a real owner, the centered card before the base cleanup.
 */
using UnityEngine;

public class TimeRemove : Card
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
            TimeManager.instance.RemoveTime(this);
        }
        else
        {
            TimeManager.instance.TimeWork_Remove(this);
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
