/*
 * On each time-flow message, casts the card if the owner is not casting and CheckCastAble passes.
 * For a non-virtual owner, it also shows the card centre-screen with the auto-cast effect.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Trigger_TimeFlow : Trigger
{
    public Card card;
    public bool isPass = false;
    public override void Message_TimeFlow()
    {
        if (card == null)
        {
            card = GetComponent<Card>();
        }

        if (!card.owner.isCasting && card.CheckCastAble())
        {
            if (card.owner.isVirtual)
            {
                card.owner.ai.HardCast(card);
            }

            else
            {
                TimeManager.instance.Cast(card, card.owner);
                // A centre card is spawned only when none exists, so when two passives fire, only
                // the first is shown.
                if (EffectManager.instance.centerCardIns == null)
                {
                    EffectManager.instance.InsCardCenterWithEffect(card, CardEffectNameEnum.CardEffect_8_AutoCastPassive);
                }
            }

            // isPass sets TimeManager's passed flag and makes the current flow skip its wait, for
            // any owner.
            if (isPass)
            {
                TimeManager.instance.isPassed = true;
                TimeManager.instance.nowFlow.isNoWait = true;
            }
        }
    }

    /// <summary>
    /// Delivered by ConditionManager at every turn end; removes the centre card unless the owner is virtual.
    /// </summary>
    public override void Message_TurnEnd(bool _isPlayer)
    {
        if (card == null)
        {
            card = GetComponent<Card>();
        }

        if (!card.owner.isVirtual)
        {
            EffectManager.instance.DestroyCenterCard();
        }
    }

}
