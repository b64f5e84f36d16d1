/*
 * Marks every card in the owner's slots whose cardType or cardType2 equals lockType as used, and
 * adds its main card to usedCardList.
 */
using UnityEngine;

public class Lock : Card
{
    public CardType lockType;

    public Lock()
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
        // A selected slot overrides lockType with that slot's cardType; otherwise the configured
        // value is used.
        if (selectInfo.selectedSlot != null)
        {
            lockType = selectInfo.selectedSlot.cardType;
        }
        for (int i=0;i< owner.cardListList_Slot.Count; i++)
        {
            for(int j=0;j< owner.cardListList_Slot[i].cardList.Count; j++)
            {
                if (owner.cardListList_Slot[i].cardList[j].cardType == lockType || owner.cardListList_Slot[i].cardList[j].cardType2 == lockType)
                {
                    owner.cardListList_Slot[i].cardList[j].SetIsUsed(true);
                    owner.usedCardList.Add(owner.cardListList_Slot[i].cardList[j].mainCard);
                }
            }
        }

        
    }
}
