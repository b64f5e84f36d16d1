/*
 * Casts the card on a targetStatus event from one chosen side, copying the status amount into
 * card.amount first. isCheckEnemy selects the opposing side; otherwise the owner's side is used.
 * For example, with isCheckEnemy true and a player-owned card, only events with _isPlayer false
 * pass.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Trigger_StatusX : Trigger
{
    public bool isCheckEnemy;
    public Card card;
    public Status.StatusType targetStatus;

    public override void Message_Status(Status.StatusType _type, bool _isPlayer, int _amount)
    {
        if (_type != targetStatus)
        {
            return;
        }

        if (isCheckEnemy)
        {
            if (_isPlayer == card.owner.isPlayer)
            {
                return;
            }
        }
        else
        {
            if (_isPlayer != card.owner.isPlayer)
            {
                return;
            }
        }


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
