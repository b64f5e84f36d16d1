using UnityEngine;

public class Condition_Exhaust : Condition
{
    public Condition_Exhaust() : base()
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
        // A card with no main card never satisfies this.
        if(card.mainCard == null)
        {
            return false;
        }
        // Holds once the main card has no pure casts left, including negative counts.
        if (card.mainCard.castMany_Pure <= 0)
        {
            return true;
        }

        return false;
    }

    public override void AddTag(Card card)
    {
        card.mainCard.AddTag(CardTag.ExhaustBonus);
    }

}
