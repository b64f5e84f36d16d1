/*
 * Checks whether a turn has reached its end: the card owner's turn, or with isForEnemy, that of
 * the opponent GameSceneManager returns for the owner.
 */
using UnityEngine;

public class Condition_TurnEnd : Condition
{
    public bool isForEnemy;
    public Condition_TurnEnd() : base()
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
        if(isForEnemy == false)
        {
            if (card.owner.isTurnEnd)
        {
            return true;
        }
        return false;

        }
        else
        {
            // A null opponent gives false before isTurnEnd is read. GetEnemyFor is then called a
            // second time for the actual read.
            if (GameSceneManager.instance.GetEnemyFor(card.owner) == null)
            {
                return false;
            }
            if (GameSceneManager.instance.GetEnemyFor(card.owner).isTurnEnd)
            {
                return true;
            }
        }
        
        return false;

    }
}
