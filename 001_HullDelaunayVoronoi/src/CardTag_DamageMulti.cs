/*
 * Only mixed cards can pass, and only with at least two target-aimed Damage lines; count is reset
 * on every call.
 */
using UnityEngine;

public class CardTag_DamageMulti : Condition_CardTag
{
    Damage target;
    int count;

    public override bool CheckCondition(Card card)
    {
        if (!card.isMixed) return false;

        count = 0;
        for (int i = 0; i < card.lineList.Count; i++)
        {
            if (card.lineList[i].card == null) continue;

            target = null;
            target = card.lineList[i].card.DownCast<Damage>();
            if (target != null && target.toTarget) count++;
        }

        if (count >= 2) return true;
        return false;
    }
}
