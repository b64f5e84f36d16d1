/*
 * Condition that passes only when the card is null.
 */
using UnityEngine;

public class CardTag_Empty : Condition_CardTag
{
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public override bool CheckCondition(Card card)
    {
        if (card == null) return true;
        return false;
    }
}
