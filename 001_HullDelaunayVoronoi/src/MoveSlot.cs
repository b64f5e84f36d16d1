/*
 * Rotates the selected slot's arrangement up when isClockWise is set and down otherwise. Virtual
 * owners use the Arrange_To variants and return before the regular Arrange calls.
 */
using UnityEngine;

public class MoveSlot : Card
{
    public bool isClockWise;
    public bool isThisSlot;

    public MoveSlot()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public override void Work()
    {
        if(selectInfo == null) { return; }
        if(owner.isVirtual)
        {
            if(isClockWise)
            {
                selectInfo.selectedSlot.Arrange_ToUp();
            }
            else
            {
                selectInfo.selectedSlot.Arrange_ToDown();
            }
            return;
        }
        if(isClockWise)
        {
            selectInfo.selectedSlot.Arrange_Up();
        }
        else
        {
            selectInfo.selectedSlot.Arrange_Down();
        }
    }
}
