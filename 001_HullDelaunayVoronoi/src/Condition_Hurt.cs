/*
 * Tracks, per side, whether that side has been hurt. Message_Hurt sets bool_Player or bool_Enemy,
 * both CheckCondition overloads only read the flag, and Reset clears it. The answer therefore
 * stays true from the first hurt message until Reset.
 */
using UnityEngine;

public class Condition_Hurt : Condition
{
    public Condition_Hurt() : base()
    {
    }

    public override bool CheckCondition(Card card)
    {
        if (card.owner.isPlayer)
        {
            return bool_Player;
        }
        return bool_Enemy;
    }

    public override bool CheckCondition(bool isPlayer)
    {
        if (isPlayer)
        {
            return bool_Player;
        }
        return bool_Enemy;
    }

    public override void Message_Hurt(bool isPlayer)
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
