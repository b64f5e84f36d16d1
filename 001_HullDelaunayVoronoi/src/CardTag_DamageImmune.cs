/*
 * Passes when any non-empty line holds an Immune effect applied to the owner; Start and Update are
 * empty.
 */
using UnityEngine;

public class CardTag_DamageImmune : Condition_CardTag
{
    Immune target;

    private void Start()
    {
        
    }

    private void Update()
    {
        
    }

    public override bool CheckCondition(Card card)
    {
        for(int i = 0; i < card.lineList.Count; i++)
        {
            if (card.lineList[i].card == null) continue;

            target = null;
            target = card.lineList[i].card.DownCast<Immune>();

            if (target != null && target.toOwner) return true;
        }

        return false;
    }
}
