/*
 * Condition that accepts every card, including null.
 */
using UnityEngine;

public class CardTag_Null : Condition_CardTag
{
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public override bool CheckCondition(Card card)
    {
        return true;
    }
}
