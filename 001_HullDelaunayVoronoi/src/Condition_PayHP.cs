using UnityEngine;

public class Condition_PayHP : Condition
{
    public int need;
    public Condition_PayHP() : base()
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
    /// True only once the selection reports the cost as paid; no selection means false.
    /// </summary>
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
    /// <summary>
    /// Records need as the overpay amount alongside the Overpay and PayHP tags.
    /// </summary>
    public override void AddTag(Card card)
    {
        card.AddTag(CardTag.Overpay);
        card.AddTag(CardTag.PayHP);
        card.overpayAmount = need;

    }
}
