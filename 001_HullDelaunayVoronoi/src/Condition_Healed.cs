/*
 * Reports whether the player or the enemy side has been healed, using the bool_Player and
 * bool_Enemy flags from Condition. Message_Healed sets a side's flag and it stays set until Reset
 * clears that side, so every check between those two calls returns true.
 */
using UnityEngine;

public class Condition_Healed : Condition
{
    public Condition_Healed() : base()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Picks the flag for the card owner's side. The bool overload does the same for a side passed
    /// in directly.
    /// </summary>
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

    public override void Message_Healed(bool isPlayer)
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
