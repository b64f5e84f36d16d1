/*
 * Fires once the card's selection has been paid. AddTag marks the card as an overpay that costs
 * stack, in the amount need.
 */
using UnityEngine;

public class Condition_PayStack : Condition
{
    public int need;
    public Condition_PayStack() : base()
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
        if (card.selectInfo == null)
        {
            return false;
        }
        if (card.selectInfo.isPaid)
        {
            return true;
        }
        return false;
    }

    public override void AddTag(Card card)
    {
        // Memory goes on the main card as well as on the card itself, while Overpay and PayStack
        // go only on the card. overpayAmount is set to need.
        card.mainCard.AddTag(CardTag.Memory);

        card.AddTag(CardTag.Overpay);
        card.AddTag(CardTag.PayStack);
        card.AddTag(CardTag.Memory);
        card.overpayAmount = need;
    }
}
