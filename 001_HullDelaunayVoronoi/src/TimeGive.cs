/*
 * Card whose Work removes amount seconds from its owner's current turn, counted from that turn's
 * back end.
 */
using UnityEngine;

public class TimeGive : Card
{
    void Start()
    {
        
    }
    void Update()
    {
        
    }

    public override void Work()
    {
        TimeManager.instance.timeline.RemoveTime_Turn(owner.isPlayer, 0, amount, true);
    }
}
