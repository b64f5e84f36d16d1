/*
 * Holds a critical-heal flag for each side: Message_CriticalHeal raises it, Reset lowers it, and
 * CheckCondition reads the flag for the card owner's side, so the card must have an owner.
 */
using UnityEngine;

public class Condition_CriticalHeal : Condition
{
    public override bool CheckCondition(Card card) // When a specific card initiated
    {
        if(card.owner.isPlayer)
        {
            return bool_Player;
        }
        else
        {
            return bool_Enemy;
        }
    }

    public override void Message_CriticalHeal(bool isPlayer)
    {
        if (isPlayer)
        {
            bool_Player = true;
        }
        else
        {
            bool_Enemy = true;
        }
    }

    public override void Reset(bool isPlayer)
    {
        if (isPlayer)
        {
            bool_Player = false;
        }
        else
        {
            bool_Enemy = false;
        }
    }
}
