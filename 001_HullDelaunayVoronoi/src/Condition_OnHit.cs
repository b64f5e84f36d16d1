/*
 * Reads the Damage component on the card and tests its isHit flag. isForNoHit inverts the test, so
 * one class covers both hit and no-hit triggers.
 */
using UnityEngine;

public class Condition_OnHit : Condition
{
    public bool isForNoHit;
    public Condition_OnHit() : base()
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
        if(isForNoHit)
        {
            // A null card, or a card without Damage, returns false in both modes. A no-hit
            // condition therefore never fires for a card that has no Damage component.
            if (card == null || card.GetComponent<Damage>() == null)
            {
                return false;
            }
            if (card.GetComponent<Damage>().isHit)
            {
                return false;
            }
            return true;
        }
        else
        {
            if (card == null || card.GetComponent<Damage>() == null)
            {
                return false;
            }
            if (card.GetComponent<Damage>().isHit)
            {
                return true;
            }
        }
        return false;
    }
}
