/*
 * Looks through the card's non-empty lines for a Status effect of type targetStatus.
 */
using UnityEngine;

public class CardTag_Status : Condition_CardTag
{
    Status target;
    public Status.StatusType targetStatus;
    public bool isForPlayer;
    public bool isForEnemy;

    public override bool CheckCondition(Card card)
    {
        for (int i = 0; i < card.lineList.Count; i++)
        {
            if (card.lineList[i].card == null) continue;

            target = null;
            target = card.lineList[i].card.DownCast<Status>();
            if (target != null)
            {
                // A match aimed at the owner counts only when isForPlayer is set, and one aimed at
                // the target only when isForEnemy is set; with both flags false nothing passes.
                if (isForPlayer && target.statusType == targetStatus && target.toOwner) return true;
                if (isForEnemy && target.statusType == targetStatus && target.toTarget) return true;
            }
        }

        return false;
    }
}
