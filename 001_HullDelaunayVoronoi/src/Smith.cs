/*
 * Adds one to the basic card of each of the owner's slots whose type is neither Null nor D1–D3,
 * creating that basic card first through InsCard_Basic.
 */
using UnityEngine;

public class Smith : Card
{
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
        // The player side checks types in slotList and plays the enhance effect outside virtual
        // play. The enemy side checks types in slotList_Enemy and plays no effect. Both sides get
        // the slot through GetSlot with owner.isPlayer and the loop index.
        if (owner.isPlayer)
        {
            for (int i = 0; i < GameSceneManager.instance.slotList.Count; i++)
            {
                if (GameSceneManager.instance.slotList[i].cardType == CardType.Null) continue;
                if (GameSceneManager.instance.slotList[i].cardType == CardType.D1) continue;
                if (GameSceneManager.instance.slotList[i].cardType == CardType.D2) continue;
                if (GameSceneManager.instance.slotList[i].cardType == CardType.D3) continue;

                GameSceneManager.instance.GetSlot(owner.isPlayer, i).InsCard_Basic();
                GameSceneManager.instance.GetSlot(owner.isPlayer, i).card_Basic.amount += 1;
                if (!owner.isVirtual) EffectManager.instance.InsEffect(GameSceneManager.instance.GetSlot(owner.isPlayer, i).gameObject, EffectNameEnum.Effect_44_SlotBasicCardEnhance);
            }
        }
        else
        {
            for (int i = 0; i < GameSceneManager.instance.slotList_Enemy.Count; i++)
            {
                if (GameSceneManager.instance.slotList_Enemy[i].cardType == CardType.Null) continue;
                if (GameSceneManager.instance.slotList_Enemy[i].cardType == CardType.D1) continue;
                if (GameSceneManager.instance.slotList_Enemy[i].cardType == CardType.D2) continue;
                if (GameSceneManager.instance.slotList_Enemy[i].cardType == CardType.D3) continue;

                GameSceneManager.instance.GetSlot(owner.isPlayer, i).InsCard_Basic();
                GameSceneManager.instance.GetSlot(owner.isPlayer, i).card_Basic.amount += 1;
            }
        }

        // A virtual owner also gets a flat 8 added to the AI's current action value.
        if (owner.isVirtual)
        {
            owner.ai.nowAction.value += 8.0f;
        }
    }

}
