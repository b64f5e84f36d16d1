/*
 * At the start of the owner's own turn, casts the card if CheckCastAble passes, via ai.HardCast
 * for a virtual owner or TimeManager.Cast otherwise.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Trigger_TurnStart : Trigger
{
    public Card card;
    public override void Message_TurnStart(bool _isPlayer)
    {
        if (card.owner.isPlayer != _isPlayer)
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
