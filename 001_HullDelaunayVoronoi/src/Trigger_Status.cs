/*
 * Casts the card whenever targetStatus is reported, for either side, since _isPlayer and _amount
 * are ignored, provided CheckCastAble passes.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Trigger_Status : Trigger
{
    public Card card;
    public Status.StatusType targetStatus;

    public override void Message_Status(Status.StatusType _type, bool _isPlayer, int _amount)
    {
        if (_type != targetStatus)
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
