/*
 * Passes when the card itself carries the Memory tag.
 */
using UnityEngine;

public class CardTag_Memory : Condition_CardTag
{
    public override bool CheckCondition(Card card)
    {
        if (card.CheckTag(CardTag.Memory)) return true;
        return false;
    }
}
