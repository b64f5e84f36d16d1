/*
 * A draggable icon for one card type that retypes the player's slot it is dropped on. While it is
 * dragged, Update keeps it under the mouse. DownWork opens slot selection, and UpWork applies the
 * type to the chosen slot. UpWork then returns cards that no longer fit to the inventory, rebuilds
 * basic cards, hides the situation's helpers, shows its first button and saves the cards.
 */
using UnityEngine;

public class SituationHelper_SlotType : SituationHelper
{
    public CardType type;
    private Vector3 nowVec3;

    // Start is called before the first frame update
    void Start()
    {
        // The numeric value of type indexes both signature lists, so their entries must follow
        // CardType order.
        image.sprite = CardManager.instance.signatureSpriteList[(int)type];
        image.color = CardManager.instance.signatureColorList[(int)type];
        rect = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isMoving)
        {
            nowVec3 = GameSceneManager.instance.camera_UI.ScreenToWorldPoint(Input.mousePosition);
            // Dividing by the canvas scale converts the world point into the canvas units that
            // anchoredPosition3D expects; e.g. x 2.0 on a canvas scaled 0.01 becomes 200.
            nowVec3.x /= MapManager.instance.canvas.gameObject.transform.localScale.x;
            nowVec3.y /= MapManager.instance.canvas.gameObject.transform.localScale.y;
            rect.anchoredPosition3D = nowVec3;
        }
    }

    public override void UpWork()
    {
        // Dropped away from any slot: only the base drop handling runs and nothing is retyped.
        if (GameSceneManager.instance.nowSlot == null)
        {
            base.UpWork();
            return;
        }

        // An already typed slot first sends all its cards to the inventory, then every slot drops
        // cards that CheckSlotAble rejects, and all basic cards are destroyed so they can be
        // rebuilt.
        if (GameSceneManager.instance.player.slotDataList[GameSceneManager.instance.nowSlot.index].cardType != CardType.Null)
        {
            GameSceneManager.instance.deckEdit.Setting();
            for(int i = GameSceneManager.instance.nowSlot.cardList.Count - 1; i > -1; i--)
            {
                GameSceneManager.instance.deckEdit.SlotToInventory(GameSceneManager.instance.nowSlot.cardInfoList[i]);
            }
            for (int i = 0; i < GameSceneManager.instance.slotList.Count; i++)
            {
                for (int j = GameSceneManager.instance.slotList[i].cardList.Count - 1; j > -1; j--)
                {
                    if (!CardManager.instance.CheckSlotAble(GameSceneManager.instance.slotList[i].cardType, GameSceneManager.instance.slotList[i].cardList[j]))
                    {
                        GameSceneManager.instance.deckEdit.SlotToInventory(GameSceneManager.instance.slotList[i].cardInfoList[j]);
                    }
                }
            }
            for (int i = 0; i < GameSceneManager.instance.deckEdit.slotList.Count; i++)
            {
                GameSceneManager.instance.deckEdit.slotList[i].DestroyCard_Basic();
            }
            GameSceneManager.instance.nowSlot.DestroyCard_Basic();
        }

        GameSceneManager.instance.player.slotDataList[GameSceneManager.instance.nowSlot.index].cardType = type;
        GameSceneManager.instance.slotList[GameSceneManager.instance.nowSlot.index].cardType = type;

        GameSceneManager.instance.player.SlotSetting_Player();
        GameSceneManager.instance.SetSlotCheckerTo(false, new SelectInfo());

        for (int i = 0; i < SituationManager.instance.nowSituation.situationHelperList.Count; i++)
        {
            SituationManager.instance.nowSituation.situationHelperList[i].gameObject.SetActive(false);
        }
        SituationManager.instance.nowSituationInfo.buttonList[0].SetActive(true);

        GameSceneManager.instance.nowSlot.InsCard_Basic();
        GameSceneManager.instance.nowSlot.Sync();
        GameSceneManager.instance.player.SaveCards();

        base.UpWork();
    }

    public override void DownWork()
    {
        base.DownWork();
        bool isFull = true;
        // Only the first five slot entries are checked; when all are typed the selection uses
        // IsNotNull, otherwise IsNull.
        for (int i = 0; i < 5; i++)
        {
            if(GameSceneManager.instance.player.slotDataList[i].cardType == CardType.Null)
            {
                isFull = false;
            }
        }
        if (isFull)
        {
            GameSceneManager.instance.SetSlotCheckerTo(true, new SelectInfo((Card)null, SlotHelper.SlotSelectType.SelectSlot, SlotHelper.SlotCheckType.IsNotNull));
        }
        else
        {
            GameSceneManager.instance.SetSlotCheckerTo(true, new SelectInfo((Card)null, SlotHelper.SlotSelectType.SelectSlot, SlotHelper.SlotCheckType.IsNull));
        }
    }
}
