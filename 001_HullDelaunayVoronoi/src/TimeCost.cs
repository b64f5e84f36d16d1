//TimeCost



using UnityEngine;

public class TimeCost : Card
{
    public TimeCost()
    {
 

    }

    // Use this for initialization
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Work()
    {
        // Removes amount of time from the owner's side of the timeline. Unlike the other time
        // cards, this runs even outside battle.
        TimeManager.instance.timeline.RemoveTime_Turn(owner.isPlayer,0,amount,true);
    }
}
