using UnityEngine;

public class Condition_FirstCard : Condition
{
    public Condition_FirstCard() : base()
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
    /// True only before the owner has used any card, so it holds for the first card of the recorded
    /// history.
    /// </summary>
    public override bool CheckCondition(Card card)
    {
        if (card.owner.usedCardList.Count == 0)
        {
            return true;
        }
        return false;
    }

}
