/*
 * Card effect that, during battle, exhausts every card in the enemy slot holding the card the
 * enemy is casting. For a non-virtual owner it also plays the centre effect, runs each card's
 * exhaust visual, refreshes the slot and makes the flow wait. AfterWork then clears the centre
 * card, or for a virtual owner raises the AI's action value.
 */
using UnityEngine;

public class SlotDestroy : Card
{
    public int targetIndex;
    private Slot targetSlot;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void Work()
    {
        if (!GameSceneManager.instance.isBattleNow)
            return;

        if (enemy.nowCastingCard == null)
            return; // 적 아무도없는상황

        // The target slot is the one holding the enemy's casting card.
        targetIndex = enemy.nowCastingCard.slotIndex;

        if (!owner.isVirtual)
        {
            EffectManager.instance.InsCardCenterWithEffect(mainCard, CardEffectNameEnum.CardEffect_3_CardDarkMatter);
            targetSlot = GameSceneManager.instance.GetSlot(enemy.isPlayer, targetIndex);
            for (int i = 0; i < targetSlot.cardInfoList.Count; i++)
            {
                if (targetSlot.cardInfoList[i].card != null)
                {
                    targetSlot.cardInfoList[i].ExhaustEffect();
                }
            }

        }     

        // Walks from the end so the indexes stay valid if ExhaustCard removes cards from cardList.
        for (int i = enemy.cardListList_Slot[targetIndex].cardList.Count - 1; i > -1; i--)
        {
            enemy.cardListList_Slot[targetIndex].ExhaustCard(enemy.cardListList_Slot[targetIndex].cardList[i]);
        }     
        
        if(!owner.isVirtual)
        {
            GameSceneManager.instance.GetSlot(enemy.isPlayer, targetIndex).Sync();
            TimeManager.instance.nowFlow.WaitForFirst(2);
        }
    }

    public override void AfterWork()
    {
        if (enemy.nowCastingCard == null)
            return; // 적 아무도없는상황

        if (!owner.isVirtual)
        {
            EffectManager.instance.DestroyCenterCard();
        }
        else
        {
            // A virtual owner draws nothing; instead 1000 is added to the AI's current action
            // value.
            owner.ai.nowAction.value += 1000;
        }

        base.AfterWork();
    }
}
