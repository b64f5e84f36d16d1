/*
 * Card that takes time during battle. A real owner shows the centered effect and calls TakeTime,
 * while a virtual owner calls TimeWork_Take. Cast raises a virtual owner's AI action value before
 * the base cast, and AfterWork clears the effect state.
 */
using UnityEngine;

public class TimeTake : Card
{
    public TimeTake()
    {
        
    }
    public override void Cast()
    {
        if (owner.isVirtual == true)
        {
            owner.ai.nowAction.value += amount * 3f;
            // When mainCard.CheckAfter() holds, the bonus doubles: amount 2 adds 6, then 6 more.
            if (mainCard.CheckAfter())
            {
                owner.ai.nowAction.value += amount * 3f;
            }
        }
        base.Cast();
    }

    public override void Work()
    {
        if (GameSceneManager.instance.isBattleNow == false)
        {
            return;
        }

        if(owner.isVirtual == false)
        {
            EffectManager.instance.InsCardCenterWithEffect(mainCard, CardEffectNameEnum.CardEffect_4_CardTimeWhite);
            TimeManager.instance.TakeTime(this);
        }
        else
        {
            TimeManager.instance.TimeWork_Take(this);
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
