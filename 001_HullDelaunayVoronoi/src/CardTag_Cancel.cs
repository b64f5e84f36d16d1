/*
 * Condition that passes when any non-empty line of the card holds an effect that downcasts to
 * Cancel.
 */
using UnityEngine;

public class CardTag_Cancel : Condition_CardTag
{
    Cancel target;

    public override bool CheckCondition(Card card)
    {
        for (int i = 0; i < card.lineList.Count; i++)
        {
            if (card.lineList[i].card == null) continue;

            target = null;
            target = card.lineList[i].card.DownCast<Cancel>();
            if (target != null) return true;
        }

        return false;
    }
}
