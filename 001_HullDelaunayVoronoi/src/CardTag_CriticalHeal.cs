/*
 * Passes when any line holds a Heal effect aimed at the target with an amount of at least 10; an
 * amount of 10 passes and 9 fails.
 */
using UnityEngine;

public class CardTag_CriticalHeal : Condition_CardTag
{
    Heal target;

    public override bool CheckCondition(Card card)
    {
        for (int i = 0; i < card.lineList.Count; i++)
        {
            if (card.lineList[i].card == null) continue;

            target = null;
            target = card.lineList[i].card.DownCast<Heal>();
            if (target != null && target.amount >= 10 && target.toTarget) return true;
        }

        return false;
    }
}
