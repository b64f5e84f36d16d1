/*
 * Passes when any non-empty line holds a Heal effect applied to the owner rather than the target.
 */
using UnityEngine;

public class CardTag_Heal : Condition_CardTag
{
    Heal target;

    public override bool CheckCondition(Card card)
    {
        for (int i = 0; i < card.lineList.Count; i++)
        {
            if (card.lineList[i].card == null) continue;

            target = null;
            target = card.lineList[i].card.DownCast<Heal>();
            if (target != null && target.toOwner) return true;
        }

        return false;
    }
}
