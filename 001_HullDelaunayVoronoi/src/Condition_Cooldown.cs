using UnityEngine;

// 명시된 카드가 소모되었다면 사용이 가능 (Exhaust)
// 혹은 패시브로서 사용된 경우에도
public class Condition_Cooldown : Condition // 명시된 카드가 턴에 사용될 경우
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override bool CheckCondition(Card card) // When a specific card initiated
    {
        // Cards without a mainCard never meet this; an IgnoreSeal main card never meets it either.
        if (card.mainCard == null)
        {
            return false;
        }

        if (card.mainCard.CheckTag(CardTag.IgnoreSeal))
        {
            return false;
        }

        // A regular main card counts once it is in the owner's usedCardList; a player passive
        // counts once isUsed is set, and any other passive type never counts.
        if (card.mainCard.passiveType == Card.PassiveType.No)
        {
            if (card.owner.usedCardList.Exists(
                    delegate(Card a)
                    {
                        return a == card.mainCard;
                    }))
            {
                return true;
            }

            return false;
        }
        else if (card.mainCard.passiveType == Card.PassiveType.Player)
        {
            if (card.mainCard.isUsed)
            {
                return true;
            }

            return false;
        }
        else
        {

        }

        return false;
    }
}
