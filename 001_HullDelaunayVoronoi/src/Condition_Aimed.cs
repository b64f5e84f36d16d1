using UnityEngine;

public class Condition_Aimed : Condition // 상대가 날 공격하려 함?
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override bool CheckCondition(Card card) // When a specific card initiated
    {
        if(card == null)
        {
            return false;
        }

        if(card.enemy == null)
        {
            return false;
        }

        // Only counts on the owner's own turn, so it never applies to an interrupt.
        if (!card.owner.isTurn) // 인터럽트의 경우
        {
            return false;
        }

        if (card.enemy.isCasting)
        {
            if(card.enemy.nowCastingCard != null)
            {
                // Only a cast by the enemy that isn't Stealth counts as aiming; while casting with
                // no card set, it still returns true.
                if (card.enemy.nowCastingCard.CheckTag(CardTag.Stealth))
                {
                    return false;
                }
            }
            return true;
        }

        return false;
    }
}
