/*
 * Restores the first card from the selected slot's used list. It sets castMany_Pure to 1, inserts
 * the card at the front of the slot's card list, removes it from cardList_AllUsed and syncs the
 * slot. A repair effect plays only for a non-virtual player.
 */
using UnityEngine;

public class Repair : Card
{
    int targetIndex;
    Card targetCard;

    public Repair()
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
        if(selectInfo.selectedSlot == null) {return;}
        targetIndex = selectInfo.selectedSlot.index;

        // With an empty used list, nothing is restored.
        if(owner.cardListList_Slot[targetIndex].cardList_AllUsed.Count == 0)
        {
            return;
        }

        targetCard = owner.cardListList_Slot[targetIndex].cardList_AllUsed[0];
        targetCard.castMany_Pure = 1;
        owner.cardListList_Slot[targetIndex].cardList.Insert(0, targetCard);
        owner.cardListList_Slot[targetIndex].cardList_AllUsed.Remove(targetCard);
        selectInfo.selectedSlot.Sync();
        if(owner.isPlayer && owner.isVirtual == false)
        {
            selectInfo.selectedSlot.cardInfoList[0].InsEffect(selectInfo.selectedSlot.cardInfoList[0].effect_outFrontFolder, CardEffectNameEnum.CardEffect_19_CardRepair);
        }
    }
}
