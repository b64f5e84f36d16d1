/*
 * When the owner's own side casts, casts the held card if CheckCastAble passes: a virtual owner
 * goes through ai.HardCast and any other through TimeManager.Cast.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using EnumList;

public class Trigger_Cast : Trigger
{
    public Card card;
    public override void Message_Cast(bool _isPlayer)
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
