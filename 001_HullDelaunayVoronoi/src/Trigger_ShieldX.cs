/*
 * On the owner's side's shield event, casts the card if CheckCastAble passes.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Trigger_ShieldX : Trigger
{
    public Card card;

    public override void Message_Shield(bool _isPlayer, int _amount)
    {
        if (card.owner.isPlayer != _isPlayer)
        {
            return;
        }

        // The amount is stored before CheckCastAble, so both the check and the cast see this
        // event's value.
        card.amount = _amount;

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
