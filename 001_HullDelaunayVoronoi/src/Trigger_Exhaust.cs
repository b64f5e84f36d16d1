/*
 * Casts the card when a card of the same owner is exhausted. A non-empty checkList limits this to
 * the listed card types, and an empty list accepts any type. Owners are compared by reference, so
 * exhausts on the other side are ignored.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using System.Collections.Generic;
using EnumList;

public class Trigger_Exhaust : Trigger
{
    public Card card;
    public List<CardType> checkList;

    public override void Message_Exhuast(Card _card)
    {
        if (_card.owner != card.owner)
        {
            return;
        }

        if (checkList.Count != 0 && !checkList.Exists(a => a == _card.cardType))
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
