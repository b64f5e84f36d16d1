/*
 * Condition that passes when any non-empty line of the card holds an effect that downcasts to
 * Repair.
 */
using UnityEngine;

public class CardTag_Repair : Condition_CardTag
{
    Repair target;

    public override bool CheckCondition(Card card)
    {
        for (int i = 0; i < card.lineList.Count; i++)
        {
            if (card.lineList[i].card == null) continue;

            target = null;
            target = card.lineList[i].card.DownCast<Repair>();
            if (target != null) return true;
        }

        return false;
    }
}
