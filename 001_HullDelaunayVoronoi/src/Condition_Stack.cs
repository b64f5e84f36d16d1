using UnityEngine;

public class Condition_Stack : Condition
{
    public int need;
    public Condition_Stack() : base()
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
    /// True when the main card's stack reaches need; equal counts.
    /// </summary>
    public override bool CheckCondition(Card card)
    {
        if(card.mainCard == null)
        {
            return false;
        }
        if(card.mainCard.stack >= need)
        {
            return true;
        }
        return false;
    }
}
