/*
 * Chooses the slot that targetCard will act on, during Cast. With isThisSlot, the slot at this
 * card's slotIndex is used directly. For AI-mode or non-player owners, a virtual owner takes the
 * slot from GetAbleSlotIndex and records it with the AI; otherwise the slot comes from the AI's
 * current payment info, and the existing selection is kept while loading. The player instead gets
 * a new SelectInfo for interactive selection. AfterWork resets both cards' selections and isAIPaid
 * flags outside virtual play.
 */
using UnityEngine;

public class SelectSlot : Card
{
    public bool isThisSlot;
    public SlotHelper.SlotSelectType type;

    public Card targetCard;

    public SelectSlot()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public override void Cast()
    {
        base.Cast();

        // This is the payment entry for this cast: for example, 5 payInfoList entries and 3
        // indexList entries give index 1.
        int i = owner.ai.nowAction.payInfoList.Count - owner.ai.nowAction.indexList.Count - 1;

        if (owner.isAIMode || owner.isPlayer == false)
        {
            if(isThisSlot)
            {
                targetCard.selectInfo.selectedSlot = GameSceneManager.instance.GetSlot(owner.isPlayer, slotIndex);
                return;
            }
            if(owner.isVirtual)
            {
                targetCard.selectInfo = new SelectInfo(targetCard, type, SlotHelper.SlotCheckType.IsNotNull);
                targetCard.selectInfo.selectedSlot = GameSceneManager.instance.GetSlot(owner.isPlayer, owner.GetAbleSlotIndex());
                owner.ai.AddSelectedSlot(this, targetCard.selectInfo.selectedSlot);
                return;
            }
            if(SaveLoadManager.instance.isLoading == false)
            {
                // The slot is picked by this card's position within the main card's cardList.
                selectInfo.selectedSlot = owner.ai.nowAction.payInfoList[i].selectedSlotList[mainCard.cardList.FindIndex(a => a ==this)];
            }
            targetCard.selectInfo.selectedSlot = selectInfo.selectedSlot;
        }
        else
        {
            if(isThisSlot)
            {
                targetCard.selectInfo.selectedSlot = GameSceneManager.instance.GetSlot(owner.isPlayer, slotIndex);
                return;
            }
            targetCard.selectInfo = new SelectInfo(targetCard, type, SlotHelper.SlotCheckType.IsNotNull);
            GameSceneManager.instance.SelectSlot(targetCard.selectInfo);
        }
    }

    public override void AfterWork()
    {
        if(owner.isVirtual == false && enemy.isVirtual == false)
        {
            selectInfo.Reset();
            isAIPaid = false;
            targetCard.selectInfo.Reset();
            targetCard.isAIPaid = false;
        }
    }
}
