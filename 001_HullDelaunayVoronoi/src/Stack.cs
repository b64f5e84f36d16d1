/*
 * Adds amount to the stack of one or more cards, chosen by stackTo. The targets are the main card,
 * every card in this card's slot, every card in the selected slot, or every card in all of the
 * owner's slots. Each affected passive card is re-synced through ConditionManager so its passive
 * reflects the new stack.
 */
using UnityEngine;

public class Stack : Card
{
    public enum StackTo
    {
        mainCard,
        thisSlot,
        selectedSlot,
        allCard
    }

    public StackTo stackTo;

    public Stack()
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
        switch (stackTo)
        {
            case StackTo.mainCard:
                // For example, a stack of 2 with amount 3 becomes 5, and a negative amount lowers
                // it.
                mainCard.stack += amount;
                // PassiveSync is called only for passive cards; other cards simply keep the new
                // stack value.
                if (mainCard.passiveType != PassiveType.No)
                {
                    ConditionManager.instance.PassiveSync(mainCard);
                }
                break;
            case StackTo.thisSlot:
                for (int i = 0; i < owner.cardListList_Slot[slotIndex].cardList.Count; i++)
                {
                    owner.cardListList_Slot[slotIndex].cardList[i].stack += amount;
                    if (owner.cardListList_Slot[slotIndex].cardList[i].passiveType != PassiveType.No)
                    {
                        ConditionManager.instance.PassiveSync(owner.cardListList_Slot[slotIndex].cardList[i]);
                    }
                }
                break;
            case StackTo.selectedSlot:
                // Without a selected slot, nothing is stacked.
                if(selectInfo.selectedSlot == null) {return;}
                for (int i = 0; i < selectInfo.selectedSlot.cardList.Count; i++)
                {
                    selectInfo.selectedSlot.cardList[i].stack += amount;
                    if (selectInfo.selectedSlot.cardList[i].passiveType != PassiveType.No)
                    {
                        ConditionManager.instance.PassiveSync(selectInfo.selectedSlot.cardList[i]);
                    }
                }
                break;
            case StackTo.allCard:
                // Covers every slot the owner has, one card list at a time.
                for (int i = 0; i < owner.cardListList_Slot.Count; i++)
                {
                    for (int j = 0; j < owner.cardListList_Slot[i].cardList.Count; j++)
                    {
                        owner.cardListList_Slot[i].cardList[j].stack += amount;
                        if (owner.cardListList_Slot[i].cardList[j].passiveType != PassiveType.No)
                        {
                            ConditionManager.instance.PassiveSync(owner.cardListList_Slot[i].cardList[j]);
                        }
                    }
                }
                break;
            default:
                break;
        }
    }
}
