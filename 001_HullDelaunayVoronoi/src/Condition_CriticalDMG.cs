/*
 * Holds a critical-damage flag for each side: Message_CriticalDMG raises it, Reset lowers it, and
 * both CheckCondition overloads read it. ConditionManager sends CriticalHurt events here for the
 * opposite side.
 */
using UnityEngine;

public class Condition_CriticalDMG : Condition
{
    /// <summary>
    /// The side comes from card.owner, so the card must have an owner.
    /// </summary>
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

    public override bool CheckCondition(bool isPlayer)
    {
        if(isPlayer)
        {
            return bool_Player;
        }
        else
        {
            return bool_Enemy;
        }
    }

    public override void Message_CriticalDMG(bool isPlayer)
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
