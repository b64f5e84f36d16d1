/*
 * Tests whether a fighter currently has one of six paired status effects, each pair stored as a
 * single signed value on the character: charge_waste, haste_slow and strong_weak. A negative value
 * counts as Waste, Slow or Weak, a positive value as Charge, Haste or Strong, and zero matches
 * neither. The card overload reads the card's owner, and the bool overload fetches the player or
 * the enemy from GameSceneManager.
 */
using UnityEngine;

public class Condition_Status : Condition
{

    /// <summary>
    /// The status to look for. Any other StatusType value falls to default and yields false.
    /// </summary>
    public Status.StatusType type;

    public Condition_Status() : base()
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
        switch(type)
        {
            // For example, a charge_waste of -2 satisfies Waste but not Charge, and 3 satisfies
            // Charge only.
            case Status.StatusType.Waste:
                if(card.owner.charge_waste < 0)
                {
                    return true;
                }
                break;
            case Status.StatusType.Charge:
                if (card.owner.charge_waste > 0)
                {
                    return true;
                }
                break;
            case Status.StatusType.Slow:
                if (card.owner.haste_slow < 0)
                {
                    return true;
                }
                break;
            case Status.StatusType.Haste:
                if (card.owner.haste_slow > 0)
                {
                    return true;
                }
                break;
            case Status.StatusType.Weak:
                if (card.owner.strong_weak < 0)
                {
                    return true;
                }
                break;
            case Status.StatusType.Strong:
                if (card.owner.strong_weak > 0)
                {
                    return true;
                }
                break;
            default:
                break;
        }
        return false;
    }

        public override bool CheckCondition(bool isPlayer)
        {
        Character c;
        if (isPlayer)
        {
            c = GameSceneManager.instance.player;
        }
        else
        {
            c = GameSceneManager.instance.enemy;
        }
        // A missing player or enemy returns false here instead of throwing on the field reads
        // below.
        if(c == null)
        {
            return false;
        }
        // These are the same sign tests as in the card overload, so the two switches must be
        // changed together when a status is added.
        switch(type)
        {
            case Status.StatusType.Waste:
                if(c.charge_waste < 0)
                {
                    return true;
                }
                break;
            case Status.StatusType.Charge:
                if (c.charge_waste > 0)
                {
                    return true;
                }
                break;
            case Status.StatusType.Slow:
                if (c.haste_slow < 0)
                {
                    return true;
                }
                break;
            case Status.StatusType.Haste:
                if (c.haste_slow > 0)
                {
                    return true;
                }
                break;
            case Status.StatusType.Weak:
                if (c.strong_weak < 0)
                {
                    return true;
                }
                break;
            case Status.StatusType.Strong:
                if (c.strong_weak > 0)
                {
                    return true;
                }
                break;
            default:
                break;
        }
        return false;


    }

}
