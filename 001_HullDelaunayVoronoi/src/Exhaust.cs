/*
 * Removes this card when it works. A non-passive card leaves its slot's card list, and a player
 * passive is removed from ConditionManager and from the owner's passive list.
 */
using UnityEngine;

public class Exhaust : Card
{
    public Exhaust()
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
        if (passiveType == PassiveType.No)
        {
            owner.cardListList_Slot[slotIndex].cardList.Remove(this);
        }
        if (passiveType == PassiveType.Player)
        {
            ConditionManager.instance.RemovePassive(this);
            owner.cardList_PlayerPassive.Remove(this);
        }
    }
}
