/*
 * Checks whose turn it is. By default it tests whether the card's owner is taking its turn, and
 * with isCheckEnemyTurn whether the card's enemy is.
 */
using UnityEngine;

public class Condition_Turn : Condition
{
    public bool isCheckEnemyTurn;

    public Condition_Turn() : base()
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

    public override bool CheckCondition(Card card)
    {
        if (isCheckEnemyTurn == false)
        {
            if (card.owner.isTurn)
            {
                return true;
            }
            return false;
        }
        else
        {
            // A card with no enemy set returns false instead of throwing.
            if (card.enemy == null)
            {
                return false;
            }
            if (card.enemy.isTurn)
            {
                return true;
            }
        }
        return false;

    }
}
