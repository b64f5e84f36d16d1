/*
 * Decides whether a card fires at an exact moment on the shared timeline, reading the time for the
 * owner's side with a second argument of 0, and returns false whenever no timeline exists.
 */
using UnityEngine;

public class Condition_ExactTime : Condition
{
    public Condition_ExactTime() : base()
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
        if(TimeManager.instance.timeline == null)
        {
            return false;
        }
        // When this is the card's own cast condition, the card fires only when that time equals
        // its castTime. Otherwise it fires at time 0, and only if its main card was the owner's
        // last used card and isPassed is false.
        if(card.castCondition == this)
        {
            if (TimeManager.instance.timeline.GetTime(card.owner.isPlayer,0) == card.castTime)
            {
                return true;
            }
        }
        else
        {
            if (TimeManager.instance.timeline.GetTime(card.owner.isPlayer,0) == 0 && card.owner.GetLastUsedCard() == card.mainCard && TimeManager.instance.isPassed == false)
            {
                return true;
            }
        }
        return false;
    }
}
