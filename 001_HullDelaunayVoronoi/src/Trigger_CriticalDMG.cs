/*
 * On a critical-damage event for the owner's side, casts the card if CheckCastAble allows: a
 * virtual owner uses its AI's HardCast, any other uses TimeManager.Cast.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Trigger_CriticalDMG : Trigger
{
    public Card card;
    public override void Message_CriticalDMG(bool isPlayer)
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
