/*
 * On the owner's own shield-broken event, casts the card if CheckCastAble passes, via ai.HardCast
 * for a virtual owner or TimeManager.Cast otherwise.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Trigger_ShieldBroken : Trigger
{
    public Card card;

    public override void Message_ShieldBroken(bool isPlayer)
    {
        if (card.owner.isPlayer != isPlayer)
        {
            return;
        }

        if (card.CheckCastAble())
        {
            if (card.owner.isVirtual)
            {
                card.owner.ai.HardCast(card);
            }

            else
            {
                TimeManager.instance.Cast(card, card.owner);
            }
        }

    }
}
