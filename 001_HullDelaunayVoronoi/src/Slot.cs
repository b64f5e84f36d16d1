/*
 * Manages one card slot: a stack of cards in cardList, up to three of them shown through CardInfo
 * views, plus a basic card built from cardType that stands in when the stack is empty. InsCardInfo
 * reads the slot type from the owner's slot data and creates the views, while Sync rebinds views
 * to cards and refreshes icon, colours, visibility and back animation. A key or button press goes
 * through ButtonWork, which queues SlotWork on TimeManager's current flow or reserves the press.
 * SlotWork chains use, exhaust, cast and arrange steps as timed tasks, and OrderSync keeps
 * orderIndex equal to list position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Slot : MonoBehaviour
{
    /// <summary>
    /// Key that presses this slot in non-Main scenes, or picks it while a slot selection is open.
    /// </summary>
    public KeyCode key;
    public bool isPlayer;
    /// <summary>
    /// Position in the owner's slotDataList; also written into each card's slotIndex.
    /// </summary>
    public int index;
    public CardType cardType;
    /// <summary>
    /// When true, Sync stops after binding cards and leaves view visibility and the back animation
    /// as they are.
    /// </summary>
    public bool isEmptyAble;
    public CardInfo.CardInfoType cardInfoType;
    /// <summary>
    /// InsCardInfo creates one CardInfo view per entry, placed at that anchored position.
    /// </summary>
    public List<Vector3> cardInfoPosList;
    public List<Vector3> cardInfoRotList;
    public GameObject cardInfoIns;
    public Animator backAnim;
    public List<Image> backImageList;

    /// <summary>
    /// Cards in play order; index 0 is the one cast next.
    /// </summary>
    public List<Card> cardList;
    public List<CardInfo> cardInfoList;

    public Text cooltimeText;
    public Image slotIcon;

    public SlotHelper slotHelper;
    /// <summary>
    /// InsCard_Basic rewrites its pack type and index each time it builds a basic card.
    /// </summary>
    public CardData cardData_Basic;
    public GameObject cardIns_Basic;
    public Card card_Basic;

    /// <summary>
    /// Set by CheckExhaust and cleared by ExhaustEffect, carrying the decision across the queued
    /// tasks between them.
    /// </summary>
    bool isExhaustNeed = false;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (SceneManager.GetActiveScene().name == "Main")
        {
            return;
        }
        if (Input.GetKeyDown(key))
        {
            // During a slot selection the key picks this slot for the first select info instead of
            // casting.
            if (GameSceneManager.instance.isSlotSelectNow)
            {
                GameSceneManager.instance.selectInfoList[0].selectedSlot = this;
                GameSceneManager.instance.SlotSelectWork();
            }
            else
            {
                ButtonWork();
            }
        }
    }

    public void HierarchyTemp()
    {
    }

    public void DestroyTemp()
    {
        for (int i = 0; i < cardInfoList.Count; i++)
        {
            // The card held by the deck editor keeps its temporary copies.
            if(GameSceneManager.instance.deckEdit.cardInfo_Clicked == cardInfoList[i])
            {
                continue;
            }
            cardInfoList[i].cardHelper.DestroyTemp();
        }
    }

    public void DestroyCard_Basic()
    {
        Destroy(cardIns_Basic);
        card_Basic = null;
    }

    public void InsCard_Basic()
    {
        // An existing player basic card is reused, and rebound to the current player and enemy
        // only if its enemy link is stale. An enemy slot keeps its card only while the current
        // enemy owns it; otherwise the card is destroyed and rebuilt below.
        if (card_Basic != null)
        {
            if (isPlayer)
            {
                if (card_Basic.enemy != GameSceneManager.instance.enemy)
                {
                    card_Basic.owner = GameSceneManager.instance.player;
                    card_Basic.enemy = GameSceneManager.instance.enemy;
                    card_Basic.Setting();
                }
                return;
            }
            if (!isPlayer)
            {
                if (card_Basic.owner != GameSceneManager.instance.enemy)
                {
                    Destroy(cardIns_Basic);
                }
                else
                {
                    return;
                }
            }
        }

        // Each typed slot maps to a fixed card index in the Original pack; any other type, Null
        // included, gets no basic card.
        switch (cardType)
        {
            case CardType.A1:
                cardData_Basic.cardPackType = CardPackType.Original;
                cardData_Basic.cardIndex = 140;
                break;
            case CardType.A2:
                cardData_Basic.cardPackType = CardPackType.Original;
                cardData_Basic.cardIndex = 141;
                break;
            case CardType.A3:
                cardData_Basic.cardPackType = CardPackType.Original;
                cardData_Basic.cardIndex = 142;
                break;
            case CardType.D1:
                cardData_Basic.cardPackType = CardPackType.Original;
                cardData_Basic.cardIndex = 144;
                break;
            case CardType.D2:
                cardData_Basic.cardPackType = CardPackType.Original;
                cardData_Basic.cardIndex = 145;
                break;
            case CardType.D3:
                cardData_Basic.cardPackType = CardPackType.Original;
                cardData_Basic.cardIndex = 146;
                break;
            default:
                return;
        }
        // The prefab name comes from pack type and index, e.g. CardType.D2 loads the name for
        // index 145 under Cards_Original; the new card is parented to the slot, given its index
        // and bound to owner and opponent by side.
        cardIns_Basic = Instantiate(Resources.Load("Cards_Original/" + CardManager.instance.IndexToName(cardData_Basic.cardPackType, cardData_Basic.cardIndex)) as GameObject);
        cardIns_Basic.transform.SetParent(gameObject.transform);
        card_Basic = cardIns_Basic.GetComponent<Card>();
        card_Basic.slotIndex = index;
        if (isPlayer)
        {
            card_Basic.owner = GameSceneManager.instance.player;
            card_Basic.enemy = GameSceneManager.instance.enemy;
        }
        else
        {
            card_Basic.owner = GameSceneManager.instance.enemy;
            card_Basic.enemy = GameSceneManager.instance.player;
        }
        card_Basic.Setting();
        card_Basic.SaveAll();
    }

    public void InsCardInfo()
    {
        // When the views already exist, only the slot type is reloaded before resyncing, so
        // repeated calls create no duplicate views.
        if (cardInfoList.Count != 0)
        {
            // Returns early while the player has no slot data, even for an enemy slot.
            if (GameSceneManager.instance.player.slotDataList.Count == 0)
            {
                return;
            }
            if (isPlayer)
            {
                cardType = GameSceneManager.instance.player.slotDataList[index].cardType;
            }
            else
            {
                cardType = GameSceneManager.instance.enemy.slotDataList[index].cardType;
            }
            Sync();
            return;
        }

        if (isPlayer)
        {
            if (GameSceneManager.instance.player.slotDataList.Count != 0)
            {
                // The type comes from whichever scene manager matches the active scene; any other
                // scene leaves cardType unchanged.
                if (SceneManager.GetActiveScene().name == "Main")
                    cardType = MainSceneManager.instance.player.slotDataList[index].cardType;
                if (SceneManager.GetActiveScene().name == "Game")
                    cardType = GameSceneManager.instance.player.slotDataList[index].cardType;
            }
        }
        else
        {
            if (GameSceneManager.instance.enemy.slotDataList.Count != 0)
            {
                cardType = GameSceneManager.instance.enemy.slotDataList[index].cardType;
            }
        }
        for (int i = 0; i < cardInfoPosList.Count; i++)
        {
            cardInfoIns = Instantiate(Resources.Load("Prefabs/Card") as GameObject);
            cardInfoIns.transform.SetParent(gameObject.transform);
            // Each new view becomes the first sibling, so it draws behind what already sits in the
            // slot.
            cardInfoIns.transform.SetAsFirstSibling();
            cardInfoIns.GetComponent<RectTransform>().anchoredPosition3D = cardInfoPosList[i];
            cardInfoIns.GetComponent<CardInfo>().type = cardInfoType;
            cardInfoIns.transform.localScale = Vector3.one;
            cardInfoList.Add(cardInfoIns.GetComponent<CardInfo>());
        }
        Sync();
    }

    public void Sync()
    {
        // Temporary copies are cleared only when a time manager exists and no slot action is
        // running, so effects in flight keep theirs.
        if(TimeManager.instance != null && !TimeManager.instance.isSlotWorkNow)
        DestroyTemp();

        if (!GameSceneManager.instance.player.isVirtual)
        {
            if (slotIcon != null)
            {
                // The icon follows the player's slot data at this index, even on enemy slots; an
                // untyped entry gets a fully transparent icon.
                if (GameSceneManager.instance.player.slotDataList[index].cardType == CardType.Null)
                {
                    slotIcon.color = new Color(0, 0, 0, 0);
                }
                else
                {
                    slotIcon.color = new Color(1, 1, 1, 1);
                    slotIcon.sprite = CardManager.instance.signatureSpriteList[(int)GameSceneManager.instance.player.slotDataList[index].cardType];
                }
            }

            if (cardType != CardType.Null)
            {
                for (int i = 0; i < backImageList.Count; i++)
                {
                    backImageList[i].color = CardManager.instance.backColorList[(int)cardType];
                }
            }
        }

        if (cardInfoList.Count == 0)
        {
            return;
        }
        // Every view is unbound first, so a view whose card has left the stack shows nothing
        // stale.
        for (int i = 0; i < cardInfoList.Count; i++)
        {
            cardInfoList[i].card = null;
            cardInfoList[i].slot = this;
        }

        // An empty but typed slot shows its basic card in the first view; for cardInfoType 0 the
        // other views are emptied and hidden.
        if (cardList.Count == 0 && cardType != CardType.Null)
        {
            InsCard_Basic();
            cardInfoList[0].card = card_Basic;
            if (cardInfoType == 0)
            {
                for (int i = 1; i < cardInfoList.Count; i++)
                {
                    cardInfoList[i].card = null;
                    if (!GameSceneManager.instance.player.isVirtual)
                        cardInfoList[i].gameObject.SetActive(false);
                }
            }

            cardInfoList[0].Sync();
            if (!GameSceneManager.instance.player.isVirtual)
                cardInfoList[0].gameObject.SetActive(true);

            for (int i = 1; i < cardInfoList.Count; i++)
            {
                cardInfoList[i].Sync();
            }
        }
        else
        {
            // At most three cards get views, so cardInfoList needs at least that many entries;
            // extra cards stay unshown and keep their previous slotIndex.
            for (int i = 0; i < Mathf.Min(3, cardList.Count); i++)
            {
                cardList[i].slotIndex = index;
                cardInfoList[i].card = cardList[i];
            }

            OrderSync();

            for (int i = 0; i < cardInfoList.Count; i++)
            {
                cardInfoList[i].Sync();
            }

            if (isEmptyAble)
            {
                return;
            }

            if (cardInfoList.Count == 0)
            {
                return;
            }

            if (GameSceneManager.instance.player.isVirtual)
            {
                return;
            }

            // Views 0 to 2 are shown only where the stack holds a card, e.g. two cards leave the
            // third view hidden; this needs at least three views.
            for (int i = 0; i < 3; i++)
            {
                if (i >= cardList.Count)
                {
                    cardInfoList[i].gameObject.SetActive(false);
                }
                else
                {
                    cardInfoList[i].gameObject.SetActive(true);
                }
            }
            if (backAnim != null)
            {
                // The trigger names the stack height; an empty typed slot uses 1 because its basic
                // card fills one view.
                switch (cardList.Count)
                {
                    case 0:
                        if (cardType == CardType.Null)
                        {
                            backAnim.SetTrigger("0");
                        }
                        else
                        {
                            backAnim.SetTrigger("1");
                        }
                        break;
                    case 1:
                        backAnim.SetTrigger("1");
                        break;
                    case 2:
                        backAnim.SetTrigger("2");
                        break;
                    case 3:
                        backAnim.SetTrigger("3");
                        break;
                }
            }
        }
    }

    public void InverseSync()
    {
        // Copies the view bindings back into cardList; cardInfoList needs at least cardList.Count
        // entries.
        for (int i = 0; i < cardList.Count; i++)
        {
            cardList[i] = cardInfoList[i].card;
        }
    }

    /// <summary>
    /// Casts at once for TimeManager's current character instead of queuing SlotWork, using the
    /// basic card when the stack is empty and skipping a used or uncastable top card.
    /// </summary>
    public void ButtonWork_AI()
    {
        if (cardList.Count == 0)
        {
            TimeManager.instance.isSlotWorkNow = true;
            TimeManager.instance.Cast(card_Basic, TimeManager.instance.nowCharacter);
            // The press is saved with the slot index; the first flag is false here and true for a
            // press through ButtonWork.
            SaveLoadManager.instance.SavePressed(false, false, index);
        }
        else
        {
            if (cardList[0].isUsed)
            {
                return;
            }
            if (cardList[0].CheckCastAble() == false)
            {
                return;
            }
            TimeManager.instance.isSlotWorkNow = true;
            TimeManager.instance.Cast(cardList[0], TimeManager.instance.nowCharacter);
            Sync();
            GameSceneManager.instance.CamToCharacter(isPlayer);
            SaveLoadManager.instance.SavePressed(false, false, index);
        }
    }

    public void ButtonWork()
    {
        // Guards, in order: untyped slot, zero timeline time, not the player's turn, SlotWork
        // already queued or running, a pass, and a used or uncastable top card.
        if (cardType == CardType.Null)
        {
            return;
        }
        if (TimeManager.instance.timeline.GetTime(true, 0) == 0)
        {
            return;
        }
        if (!GameSceneManager.instance.player.isTurn)
        {
            return;
        }
        if (TimeManager.instance.nowFlow.taskList.FindIndex(a => a.dele == SlotWork) != -1 || TimeManager.instance.nowFlow.nowTask.dele == SlotWork)
        {
            return;
        }
        if (TimeManager.instance.isPassed)
        {
            return;
        }
        if (cardList.Count != 0)
        {
            if (cardList[0].isUsed)
            {
                return;
            }
            if (cardList[0].CheckCastAble() == false)
            {
                return;
            }
        }
        // While another slot action runs, one press is reserved and the flow is told to stop
        // waiting; further presses are dropped while one is reserved.
        if (TimeManager.instance.isSlotWorkNow)
        {
            if (TimeManager.instance.buttonReservedList.Count != 0)
            {
                return;
            }
            TimeManager.instance.buttonReservedList.Add(ButtonWork);
            TimeManager.instance.nowFlow.isNoWait = true;
            TimeManager.instance.nowFlow.RemoveWait();

        }
        else
        {
            // Otherwise the slot action is marked busy and SlotWork is queued on the current flow.
            TimeManager.instance.isSlotWorkNow = true;
            TimeManager.instance.nowFlow.AddTask(SlotWork);
            GameSceneManager.instance.CamToCharacter(isPlayer);
            SaveLoadManager.instance.SavePressed(true, false, index);
        }
    }

    public void SlotWork()
    {

        // Does nothing while the player is still casting or when the first timeline entry is not
        // the player's.
        if (GameSceneManager.instance.player.isCasting)
        {
            return;
        }

        if (!TimeManager.instance.timeline.timeInfoList[0].isPlayer)
        {
            return;
        }
        if (cardList.Count != 0)
        {
            // Queued sequence for a real card: use effect, exhaust check, cast, exhaust effect and
            // hiding spent views. Short waits then let the down animation and sibling reordering
            // settle before Sync rebinds views and EffectEnd clears isEffectNow; temporary copies
            // are destroyed after a final 0.2 second wait.
            TimeManager.instance.nowFlow.AddTask(UseEffect);
            TimeManager.instance.nowFlow.AddTask(CheckExhaust);
            TimeManager.instance.nowFlow.AddTask(Cast);
            TimeManager.instance.nowFlow.AddTask(ExhaustEffect);
            TimeManager.instance.nowFlow.AddTask(SetExhaustCardFalse);
            TimeManager.instance.nowFlow.WaitFor(0.05f);
            TimeManager.instance.nowFlow.AddTask(ArrangeAnim_ToDown);
            TimeManager.instance.nowFlow.WaitFor(0.05f);
            TimeManager.instance.nowFlow.AddTask(ArrangeHierarchy_ToDown);
            TimeManager.instance.nowFlow.AddTask(HierarchyTemp);
            TimeManager.instance.nowFlow.AddTask(Sync);
            TimeManager.instance.nowFlow.AddTask(EffectEnd);
            TimeManager.instance.nowFlow.WaitFor(0.2f);
            TimeManager.instance.nowFlow.AddTask(DestroyTemp);
        }
        else
        {
            // An empty stack casts the basic card directly, with no queued effects.
            TimeManager.instance.Cast(card_Basic, GameSceneManager.instance.player);
        }
    }

    /// <summary>
    /// Rotates the top card to the bottom, plays the down animation and, after 0.05 seconds,
    /// reorders siblings before resyncing.
    /// </summary>
    public void Arrange_Down()
    {
        TimeManager.instance.nowFlow.AddTask(Arrange_ToDown);
        TimeManager.instance.nowFlow.AddTask(ArrangeAnim_ToDown);
        TimeManager.instance.nowFlow.WaitFor(0.05f);
        TimeManager.instance.nowFlow.AddTask(ArrangeHierarchy_ToDown);
        TimeManager.instance.nowFlow.AddTask(HierarchyTemp);
        TimeManager.instance.nowFlow.AddTask(Sync);
        TimeManager.instance.nowFlow.AddTask(EffectEnd);
    }

    /// <summary>
    /// Mirror of Arrange_Down that moves the bottom card to the top; no sibling reordering is
    /// queued.
    /// </summary>
    public void Arrange_Up()
    {
        TimeManager.instance.nowFlow.AddTask(Arrange_ToUp);
        TimeManager.instance.nowFlow.AddTask(ArrangeAnim_ToUp);
        TimeManager.instance.nowFlow.WaitFor(0.05f);
        TimeManager.instance.nowFlow.AddTask(HierarchyTemp);
        TimeManager.instance.nowFlow.AddTask(Sync);
        TimeManager.instance.nowFlow.AddTask(EffectEnd);
    }

    public void Cast()
    {
        // An empty stack builds or reuses the basic card before casting it.
        if (cardList.Count == 0)
        {
            InsCard_Basic();
            TimeManager.instance.Cast(card_Basic, GameSceneManager.instance.player);
        }
        else
        {
            TimeManager.instance.Cast(cardList[0], GameSceneManager.instance.player);
        }
    }

    public void EffectEnd()
    {
        // Plays the entry animation on the last occupied view, e.g. three cards trigger thirdIn on
        // view 2, then clears the isEffectNow flag that UseEffect set.
        switch (cardList.Count)
        {
            case 1:
                cardInfoList[0].anim.SetTrigger("firstIn");
                break;
            case 2:
                cardInfoList[1].anim.SetTrigger("secondIn");
                break;
            case 3:
                cardInfoList[2].anim.SetTrigger("thirdIn");
                break;
        }
        GameSceneManager.instance.isEffectNow = false;
    }

    public void UseEffect()
    {
        GameSceneManager.instance.isEffectNow = true;

        cardInfoList[0].cardHelper.UseCardEffect();
        cardInfoList[0].gameObject.SetActive(false);
    }

    void CheckExhaust()
    {
        // A card with castMany of 1 or less is treated as exhausted by this cast.
        if(cardInfoList[0].card.castMany <= 1)
        {
            isExhaustNeed = true;
        }
    }

    public void ExhaustEffect()
    {
        if (isExhaustNeed)
        {
            isExhaustNeed = false;
            cardInfoList[0].ExhaustEffect();
        }
    }

    public void SetExhaustCardFalse()
    {
        if (cardInfoList[0].card == null)
        {
            Debug.Log("SetExhaustCardFalse Bug!!");
            return;
        }
        // Once castMany_Pure reaches zero, the top view and its first temporary copy are hidden.
        if (cardInfoList[0].card.castMany_Pure <= 0)
        {
            cardInfoList[0].gameObject.SetActive(false);
            if (cardInfoList[0].cardHelper.tempList_CardInfo.Count != 0)
            {
                cardInfoList[0].cardHelper.tempList_CardInfo[0].gameObject.SetActive(false);
            }
        }
    }

    public void Arrange_ToDown()
    {
        if (cardList.Count == 0)
        {
            return;
        }
        // Rotation down: [A, B, C] becomes [B, C, A], and OrderSync renumbers orderIndex.
        cardList.Insert(cardList.Count, cardList[0]);
        cardList.RemoveAt(0);

        OrderSync();
    }

    public void ArrangeAnim_ToDown()
    {
        // Trigger names follow the stack height; any count other than 1 to 3 plays nothing.
        switch (cardList.Count)
        {
            case 1:
                for (int i = 0; i < cardInfoList.Count; i++)
                {
                    cardInfoList[i].anim.SetTrigger("arrangeOne");
                    cardInfoList[i].cardHelper.SetTrigger("arrangeOne");
                }
                break;
            case 2:
                for (int i = 0; i < cardInfoList.Count; i++)
                {
                    cardInfoList[i].anim.SetTrigger("arrangeTwo");
                    cardInfoList[i].cardHelper.SetTrigger("arrangeTwo");
                }
                break;
            case 3:
                for (int i = 0; i < cardInfoList.Count; i++)
                {
                    cardInfoList[i].anim.SetTrigger("arrangeThree");
                    cardInfoList[i].cardHelper.SetTrigger("arrangeThree");
                }
                break;
        }

    }

    public void ArrangeHierarchy_ToDown()
    {
        // Putting views 0, 1 and 2 first in turn leaves the sibling order 2, 1, 0, so view 0 draws
        // on top; a single card needs no change.
        switch (cardList.Count)
        {
            case 1:
                break;
            case 2:
                for (int i = 0; i < cardInfoList.Count; i++)
                {
                    cardInfoList[i].transform.SetAsFirstSibling();
                }
                break;
            case 3:
                for (int i = 0; i < cardInfoList.Count; i++)
                {
                    cardInfoList[i].transform.SetAsFirstSibling();
                }
                break;
        }

    }

    public void Arrange_ToUp()
    {
        if (cardList.Count == 0)
        {
            return;
        }
        // Rotation up: [A, B, C] becomes [C, A, B].
        cardList.Insert(0, cardList[cardList.Count - 1]);
        cardList.RemoveAt(cardList.Count - 1);

        OrderSync();
    }

    public void ArrangeAnim_ToUp()
    {
        switch (cardList.Count)
        {
            case 1:
                for (int i = 0; i < cardInfoList.Count; i++)
                {
                    cardInfoList[i].anim.SetTrigger("backArrangeOne");
                }
                break;
            case 2:
                for (int i = 0; i < cardInfoList.Count; i++)
                {
                    cardInfoList[i].anim.SetTrigger("backArrangeTwo");
                }
                break;
            case 3:
                for (int i = 0; i < cardInfoList.Count; i++)
                {
                    cardInfoList[i].anim.SetTrigger("backArrangeThree");
                }
                break;
        }
    }

    public void OrderSync()
    {
        for (int i = 0; i < cardList.Count; i++)
        {
            // Afterwards orderIndex equals each card's position in cardList.
            cardList[i].orderIndex = i;
        }
    }
}
