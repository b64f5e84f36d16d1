/*
 * Reacts to the opposing side's turn end: it returns when the event's side equals the owner's,
 * then casts the card if CheckCastAble passes.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Trigger_EnemyTurnEnd : Trigger
{
    public Card card;

    public override void Message_EnemyTurnEnd(bool _isPlayer)
    {
        if (card.owner.isPlayer == _isPlayer)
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
