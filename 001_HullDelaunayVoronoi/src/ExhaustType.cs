/*
 * Exhausts every card whose cardType or cardType2 equals targetType, across all of the owner's
 * slots. For a non-virtual owner it first plays the exhaust effect on matching card views in each
 * slot. It then removes the matching cards from that slot's logical card list. AfterWork also
 * destroys the dark effect on a non-virtual owner when the target type is D3.
 */
using UnityEngine;

public class ExhaustType : Card
{
    public CardType targetType;
    Slot targetSlot;

    public ExhaustType()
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
        for (int i=0;i< owner.cardListList_Slot.Count; i++)
        {
            targetSlot = GameSceneManager.instance.GetSlot(owner.isPlayer, i);
            // Card views are touched only for a real owner; virtual owners update only the logical
            // lists.
            if(owner.isVirtual == false)
            {
                for (int j = 0; j < targetSlot.cardInfoList.Count; j++)
                {
                    if (targetSlot.cardInfoList[j].card != null)
                    {
                        if (targetSlot.cardInfoList[j].card.cardType != targetType && targetSlot.cardInfoList[j].card.cardType2 != targetType)
                        {
                            continue;
                        }
                        targetSlot.cardInfoList[j].ExhaustEffect();
                    }
                }
            }

            // Walks from the end so the indexes stay valid if ExhaustCard removes the card from
            // this list.
            for (int j=owner.cardListList_Slot[i].cardList.Count-1;j>-1 ; j--)
            {
                if (owner.cardListList_Slot[i].cardList[j].cardType != targetType && owner.cardListList_Slot[i].cardList[j].cardType2 != targetType)
                {
                    continue;
                }
                owner.cardListList_Slot[i].ExhaustCard(owner.cardListList_Slot[i].cardList[j]);
            }
        }
    }

    public override void AfterWork()
    {
        base.AfterWork();
        if (owner.isVirtual == false)
        {
            if (targetType == CardType.D3)
            {
                owner.characterInfo.DestroyEffect(EffectNameEnum.Effect_5_DarkNormal);
            }
        }
    }
}
