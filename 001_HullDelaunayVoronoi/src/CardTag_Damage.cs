/*
 * Passes when any non-empty line of the card holds a Damage effect aimed at the target.
 */
using UnityEngine;

public class CardTag_Damage : Condition_CardTag
{
    Damage target;
    public Damage.DamageType targetType;

    public override bool CheckCondition(Card card)
    {
        for(int i = 0; i < card.lineList.Count; i++)
        {
            if (card.lineList[i].card == null) continue;

            target = null;
            target = card.lineList[i].card.DownCast<Damage>();
            if(target != null)
            {
                // With targetType set to Null any damage type matches; otherwise the line's
                // damageType must equal it too.
                if (targetType != Damage.DamageType.Null)
                {
                    if (target.damageType == targetType && target.toTarget) return true;
                }
                else if (target.toTarget) return true;
            }
        }

        return false;
    }
}
