/*
 * Passes when any non-empty line of the card holds the time effect chosen by type.
 */
using UnityEngine;

public class CardTag_Time : Condition_CardTag
{
    public enum TimeType
    {
        TimePull,
        TimePush
    }
    public TimeType type;

    public override bool CheckCondition(Card card)
    {
        for (int i = 0; i < card.lineList.Count; i++)
        {
            if (card.lineList[i].card == null) continue;

            // TimePull accepts only lines that downcast to TimePull, and TimePush only lines that
            // downcast to TimePush.
            switch (type)
            {
                case TimeType.TimePull:
                    if (card.lineList[i].card.DownCast<TimePull>() != null) return true;
                    break;
                case TimeType.TimePush:
                    if (card.lineList[i].card.DownCast<TimePush>() != null) return true;
                    break;
            }
        }

        return false;
    }
}
