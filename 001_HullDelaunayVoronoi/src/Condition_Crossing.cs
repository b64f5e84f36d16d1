using UnityEngine;

public class Condition_Crossing : Condition // 인터럽트 가능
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
        if (card.owner.isTurn)
        {
            // On the owner's turn, the card may be played only when the owner's time at slot 0 is
            // less than the card's cast time; off-turn it is always allowed.
            if (TimeManager.instance.timeline.GetTime(card.owner.isPlayer,0) < card.castTime) // crossing인 상황?
            {
                return true;
            }
        }
        else
        {
            return true;
        }

        return false;
    }
}
