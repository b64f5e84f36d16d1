using UnityEngine;

public class Condition_PayTime : Condition
{
    public int need;
    public Condition_PayTime() : base()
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
    /// Also requires the main card to be in the owner's used list. A missing selectInfo
    /// yields false.
    /// </summary>
    public override bool CheckCondition(Card card)
    {
        if (card == null)
        {
            return false;
        }
        if (card.selectInfo != null && card.selectInfo.isPaid && card.owner != null && card.owner.usedCardList.Exists(a => a == card.mainCard))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The main card is tagged Overpay as well as this card.
    /// </summary>
    public override void AddTag(Card card)
    {
        card.mainCard.AddTag(CardTag.Overpay);

        card.AddTag(CardTag.Overpay);
        card.AddTag(CardTag.PayTime);
        card.overpayAmount = need;
    }
}
