/*
 * Adds tag to a card in the selected slot. It targets the main card of the slot's first card, or
 * the basic card when the slot's list is empty, then syncs the slot. Visual lines are added only
 * for non-virtual owners.
 */
using UnityEngine;

public class GiveTag : Card
{
    public bool isThisSlot;
    public CardTag tag;

    public GiveTag()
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
        // With no selection or no chosen slot, no card changes.
        if(selectInfo == null) {return;}
        if(selectInfo.selectedSlot == null) {return;}
        if(selectInfo.selectedSlot.cardList.Count != 0)
        {
            selectInfo.selectedSlot.cardList[0].mainCard.AddTag(tag);
            if(owner.isVirtual == false)
            {
                selectInfo.selectedSlot.cardList[0].AddLine(tag);
            }
        }
        else if(selectInfo.selectedSlot.card_Basic != null)
        {
            selectInfo.selectedSlot.card_Basic.AddTag(tag);
            if(owner.isVirtual == false)
            {
                selectInfo.selectedSlot.card_Basic.AddLine(tag);
                selectInfo.selectedSlot.cardInfoList[0].Sync();
            }
        }
        selectInfo.selectedSlot.Sync();
    }
}
