/*
 * Becomes true once the owner has used a card whose primary or secondary type matches type, other
 * than this card's main card.
 */
using UnityEngine;

public class Condition_Link : Condition
{
    public CardType type;

    public Condition_Link() : base()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override bool CheckCondition(Card card)
    {
        // A match is latched into the side's flag, so later checks keep returning true until Reset
        // clears it, even without a new match. Excluding mainCard keeps the card from linking to
        // itself.
        if(card.owner.usedCardList.Exists(a => (a.cardType == type || a.cardType2 == type) && a != card.mainCard))
        {
            if (card.owner.isPlayer)
            {
                bool_Player = true;
            }
            else
            {
                bool_Enemy = true;
            }
        }
        if (card.owner.isPlayer)
        {
            return bool_Player;
        }
        return bool_Enemy;
    }

    public override void Reset(bool isPlayer)
    {
        if (isPlayer)
        {
            bool_Player = false;
        }
        else
        {
            bool_Enemy = false;
        }
    }
}
