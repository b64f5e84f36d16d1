/*
 * Runs a deck-editing screen. It filters the player's inventory by the selected card types and
 * tiers into a scrolling column of CardInfo views, lays out a five-column library grid, and moves
 * cards between the inventory, deck slots and situation slots when a drag ends. Setting has to run
 * before anything else, because it binds the slot lists and the inventory list and then builds the
 * first view. Each filter change goes through InventorySync, which destroys every inventory view
 * and rebuilds it. PointerDownWork clears the drop target and records the clicked card. SetCard
 * then reads cardInfo_Target and the CardInfo types of the source and the target to pick one
 * transfer method, and saves the player's cards. cardList_Sort is shared scratch space that both
 * MakeList and MakeList_Library refill.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class DeckEdit : MonoBehaviour
{
    /// <summary>
    /// When true, MakeList_Library also requires a card's cardType2 to be among the selected types,
    /// in addition to its cardType.
    /// </summary>
    public bool isDuelOnly;

    /// <summary>
    /// Views currently shown in the inventory column; every InventorySync destroys them and builds
    /// them again.
    /// </summary>
    public List<CardInfo> cardInfoList_Inventory;
    /// <summary>
    /// Views in the library grid; each library sync destroys them and builds them again.
    /// </summary>
    public List<CardInfo> cardInfoList_Library;
    public GameObject cardInfoFolder;
    public GameObject slotTempFolder;
    public GameObject inventoryCardFolder;
    public GameObject libraryCardFolder;

    public GameObject libraryPart;
    /// <summary>
    /// Scratch size vector reused by each sync method to size the folder it lays out; the card
    /// positions computed after it read its y back.
    /// </summary>
    Vector2 widthVec2;

    public GameObject rightPart;

    /// <summary>
    /// Scratch position vector used first for the folder position and then for each card's
    /// position.
    /// </summary>
    Vector3 cardInfoVec3;

    public GameObject deckEditWarning;
    public Translater warningTranslater;

    /// <summary>
    /// Inventory cards taken from the player in Setting; the transfer methods add to and remove
    /// from this list before InventorySync redraws it.
    /// </summary>
    public List<Card> cardList_Inventory;
    public List<Card> cardList_Slot;
    /// <summary>
    /// Library cards are instantiated once, by the first sync that finds this list empty, and are
    /// reused on later syncs.
    /// </summary>
    public List<Card> cardList_Library;
    /// <summary>
    /// Filtered scratch list. MakeList fills it for the inventory and MakeList_Library fills it for
    /// the library, so it holds whichever was built last.
    /// </summary>
    public List<Card> cardList_Sort;

    public List<Slot> slotList;

    public GameObject cardIns;
    Card nowCard;

    public GameObject cardInfoIns;
    CardInfo nowCardInfo;

    /// <summary>
    /// Drop target of the current drag. SetCard treats null as a drop onto no card, and
    /// DeckEdit_Checker sets it to null when the pointer enters its area.
    /// </summary>
    public CardInfo cardInfo_Target;
    public CardInfo cardInfo_Clicked;

    /// <summary>
    /// Active filters. A card is shown only when both its type and its tier are listed, so an empty
    /// list hides every card.
    /// </summary>
    public List<CardType> cardTypeList;
    public List<int> tierList;

    /// <summary>
    /// Set true by DeckEdit_Checker on pointer enter; SetCard returns a card to the inventory only
    /// while this is true.
    /// </summary>
    public bool isPointerIn;

    public DeckEdit_CardTypeAll allToggle_CardType;
    /// <summary>
    /// True while an all-toggle is setting its children, which makes each child's ButtonWork return
    /// early.
    /// </summary>
    public bool isAllToggleWorking_CardType;
    public DeckEdit_TierAll allToggle_Tier;
    public bool isAllToggleWorking_Tier;

    /// <summary>
    /// Enemy prefab instance last loaded by EnemyLibraryButton; it is destroyed before the next one
    /// is loaded.
    /// </summary>
    public GameObject enemyIns;
    public EnemyNameEnum enemyNameEnum;
    public Text enemyNameText;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Order matters: the slots are bound and synced first, the warning is hidden, and the
    /// inventory view is then built from the player's list.
    /// </summary>
    public void Setting()
    {
        MakeSlot();
        deckEditWarning.gameObject.SetActive(false);

        cardList_Inventory = GameSceneManager.instance.player.cardList_Inventory;
        InventorySync();
    }

    public void PointerDownWork(CardInfo cardInfo)
    {
        // Clears any target left from the previous drag, so a release that meets no new target
        // goes to SetCard's null branch.
        cardInfo_Target = null;
        cardInfo_Clicked = cardInfo;
        // Puts the helper of every slot card and every current situation card into the DragAble
        // state.
        for (int i = 0; i < slotList.Count; i++)
        {
            for (int j = 0; j < slotList[i].cardInfoList.Count; j++)
            {
                slotList[i].cardInfoList[j].cardHelper.TypeTo(CardHelper.CardHelperType.DragAble);
            }
        }
        for (int i = 0; i < SituationManager.instance.nowSituation.cardInfoList.Count; i++)
        {
            SituationManager.instance.nowSituation.cardInfoList[i].cardHelper.TypeTo(CardHelper.CardHelperType.DragAble);
        }
    }
    public void PointerUpWork()
    {
        // Applies the same DragAble state to the same slot and situation cards as PointerDownWork.
        for (int i = 0; i < slotList.Count; i++)
        {
            for (int j = 0; j < slotList[i].cardInfoList.Count; j++)
            {
                slotList[i].cardInfoList[j].cardHelper.TypeTo(CardHelper.CardHelperType.DragAble);
            }
        }
        for (int i = 0; i < SituationManager.instance.nowSituation.cardInfoList.Count; i++)
        {
            SituationManager.instance.nowSituation.cardInfoList[i].cardHelper.TypeTo(CardHelper.CardHelperType.DragAble);
        }
    }

    public void DestroyHelperTemp()
    {
        // Calls DestroyTemp on the helpers of inventory and slot cards only; library cards are not
        // included.
        for (int i = 0; i < cardInfoList_Inventory.Count; i++)
        {
            cardInfoList_Inventory[i].cardHelper.DestroyTemp();
        }
        for (int i = 0; i < slotList.Count; i++)
        {
            for (int j = 0; j < slotList[i].cardInfoList.Count; j++)
            {
                slotList[i].cardInfoList[j].cardHelper.DestroyTemp();
            }
        }
    }

    /// <summary>
    /// A tier is added only when it is absent, so the list never holds duplicates and a single
    /// Remove clears it. Either way the inventory is rebuilt under the new filter.
    /// </summary>
    public void ButtonWork_Tier(bool toOn, int index)
    {
        if (toOn)
        {
            if (tierList.FindIndex(a => a == index) == -1)
            {
                tierList.Add(index);
            }
        }
        else
        {
            tierList.Remove(index);
        }
        InventorySync();
    }

    public void ButtonWork_TierAll(bool toOn)
    {
        // Clearing first means that switching everything on leaves exactly one entry per tier
        // colour, from 0 to tierColorList.Count - 1, while switching off leaves the list empty and
        // hides every card.
        tierList.Clear();

        if (toOn)
        {
            for (int i = 0; i < CardManager.instance.tierColorList.Count; i++)
            {
                tierList.Add(i);
            }
        }
        InventorySync();
    }

    public void ButtonWork_CardType(bool toOn, int index)
    {
        if (toOn)
        {
            // The int index is compared against each CardType cast to int and is stored as a
            // CardType.
            if (cardTypeList.FindIndex(a => (int)a == index) == -1)
            {
                cardTypeList.Add((CardType)index);
            }
        }
        else
        {
            cardTypeList.Remove((CardType)index);
        }
        InventorySync();
    }

    public void ButtonWork_CardTypeAll(bool toOn)
    {
        cardTypeList.Clear();

        if (toOn)
        {
            // Adds one CardType for each entry in signatureColorList, counting up from 0.
            for (int i = 0; i < CardManager.instance.signatureColorList.Count; i++)
            {
                cardTypeList.Add((CardType)i);
            }
        }
        InventorySync();
    }

    public void DestroyInventory()
    {
        // Walks backward, running DestroyTemp on each helper before its object is destroyed;
        // Destroy does not remove entries from the list, so the list is cleared afterward.
        for (int i = cardInfoList_Inventory.Count - 1; i > -1; i--)
        {
            cardInfoList_Inventory[i].cardHelper.DestroyTemp();
            Destroy(cardInfoList_Inventory[i].gameObject);
        }
        cardInfoList_Inventory.Clear();
    }

    public void MakeList()
    {
        cardList_Sort.Clear();

        // Keeps a card only when its cardType and its tier are both selected, preserving inventory
        // order.
        for (int i = 0; i < cardList_Inventory.Count; i++)
        {
            if (cardTypeList.FindIndex(a => a == cardList_Inventory[i].cardType) == -1) continue;
            if (tierList.FindIndex(a => a == cardList_Inventory[i].tier) == -1) continue;
            cardList_Sort.Add(cardList_Inventory[i]);
        }
    }

    public void MakeList_Library()
    {
        cardList_Sort.Clear();

        for (int i = 0; i < cardList_Library.Count; i++)
        {
            // In duel-only mode the second type has to be selected as well, before the usual type
            // and tier tests run.
            if (isDuelOnly && !cardTypeList.Exists(a => a == cardList_Library[i].cardType2)) continue;
            if (cardTypeList.FindIndex(a => a == cardList_Library[i].cardType) == -1) continue;
            if (tierList.FindIndex(a => a == cardList_Library[i].tier) == -1) continue;
            cardList_Sort.Add(cardList_Library[i]);
        }
    }

    public void DestroyLibrary()
    {
        for (int i = cardInfoList_Library.Count - 1; i > -1; i--)
        {
            cardInfoList_Library[i].cardHelper.DestroyTemp();
            Destroy(cardInfoList_Library[i].gameObject);
        }
        cardInfoList_Library.Clear();
    }

    public void LibrarySync_Tester()
    {
        // Builds the library once from the tester's sortedList indices. Unlike LibrarySync, it
        // applies no filter and lays out every library card.
        if (cardList_Library.Count == 0)
        {
            for (int i = 0; i < GameSceneManager.instance.tester.sortedList.Count; i++)
            {
                // The prefab path is "Cards_Original/" plus the name CardManager returns for the
                // index; the new Card gets the player as owner before its own Setting runs.
                cardIns = (GameObject)Instantiate(Resources.Load("Cards_Original/" + CardManager.instance.IndexToName((CardPackType.Original), GameSceneManager.instance.tester.sortedList[i])));
                nowCard = cardIns.GetComponent<Card>();
                if (nowCard != null)
                {
                    nowCard.owner = GameSceneManager.instance.player;
                    nowCard.Setting();
                }
                cardList_Library.Add(nowCard);
            }
        }

        DestroyLibrary();

        libraryPart.gameObject.SetActive(true);

        RectTransform libraryCardRT = libraryCardFolder.GetComponent<RectTransform>();
        widthVec2.x = 2185f;
        // One 550-unit row per five cards, by integer division, plus one more row. For 12 cards
        // that is (12/5+1)*550 = 1650; 10 cards also get three rows.
        widthVec2.y = (cardList_Library.Count / 5 + 1) * 550;
        libraryCardRT.sizeDelta = widthVec2;
        cardInfoVec3.x = 200;
        // The folder is centred by placing it at minus half the height: -825 for a height of 1650,
        // with x at 200.
        cardInfoVec3.y = -widthVec2.y / 2f;
        cardInfoVec3.z = 0f;
        libraryCardRT.anchoredPosition3D = cardInfoVec3;

        for (int i = 0; i < cardList_Library.Count; i++)
        {
            cardInfoIns = (GameObject)Instantiate(Resources.Load("Prefabs/Card"));
            nowCardInfo = cardInfoIns.GetComponent<CardInfo>();
            nowCardInfo.type = CardInfo.CardInfoType.CardPack;
            nowCardInfo.card = cardList_Library[i];
            nowCardInfo.cardHelper.targetVec3 = new Vector3(350, 0, 0);
            nowCardInfo.Sync();
            cardInfoIns.transform.SetParent(libraryCardFolder.transform);
            // Five columns 350 apart, at x = -700, -350, 0, 350 and 700. Row i/5 sits at height/2
            // - 300 - 550*row. With a height of 1650, card 7 is in column 2 (x 0) and row 1 (y 825
            // - 300 - 550 = -25).
            cardInfoVec3.x = -700 + i % 5 * 350;
            cardInfoVec3.y = widthVec2.y / 2f - 300 + i / 5 * -550f;
            cardInfoIns.GetComponent<RectTransform>().anchoredPosition3D = cardInfoVec3;
            cardInfoIns.transform.localScale = Vector3.one;
            cardInfoList_Library.Add(nowCardInfo);

            nowCardInfo.StopCastManyAnim();
        }
    }

    public void LibrarySync()
    {
        // Testing mode hands off entirely to LibrarySync_Tester, so the sheet-based build and the
        // filters below are skipped.
        if (GameSceneManager.instance.tester.isTestingMode)
        {
            LibrarySync_Tester();
            return;
        }

        if (cardList_Library.Count == 0)
        {
            // Walks every row of the Original card sheet, skipping indices for which IndexToName
            // returns "-1".
            for (int i = 0; i < CardManager.instance.cardSheet_Original.dataArray.Length; i++)
            {
                if (CardManager.instance.IndexToName(CardPackType.Original, i).Equals("-1")) continue;
                cardIns = (GameObject)Instantiate(Resources.Load("Cards_Original/" + CardManager.instance.IndexToName((CardPackType.Original), i)));
                nowCard = cardIns.GetComponent<Card>();
                if (nowCard != null)
                {
                    nowCard.owner = GameSceneManager.instance.player;
                    nowCard.Setting();
                }
                cardList_Library.Add(nowCard);
            }
        }
        // Old views are destroyed and the cards are re-filtered into cardList_Sort, so the grid
        // below is sized and filled from matching cards only.
        DestroyLibrary();
        MakeList_Library();

        libraryPart.gameObject.SetActive(true);

        RectTransform libraryCardRT = libraryCardFolder.GetComponent<RectTransform>();
        widthVec2.x = 2185f;
        // Same grid arithmetic as the tester version, but counted on the filtered list.
        widthVec2.y = (cardList_Sort.Count / 5 + 1) * 550;
        libraryCardRT.sizeDelta = widthVec2;
        cardInfoVec3.x = 200;
        cardInfoVec3.y = -widthVec2.y / 2f;
        cardInfoVec3.z = 0f;
        libraryCardRT.anchoredPosition3D = cardInfoVec3;

        for (int i = 0; i < cardList_Sort.Count; i++)
        {
            cardInfoIns = (GameObject)Instantiate(Resources.Load("Prefabs/Card"));
            nowCardInfo = cardInfoIns.GetComponent<CardInfo>();
            nowCardInfo.type = CardInfo.CardInfoType.CardPack;
            nowCardInfo.card = cardList_Sort[i];
            nowCardInfo.cardHelper.targetVec3 = new Vector3(350, 0, 0);
            nowCardInfo.Sync();
            cardInfoIns.transform.SetParent(libraryCardFolder.transform);
            cardInfoVec3.x = -700 + i % 5 * 350;
            cardInfoVec3.y = widthVec2.y / 2f - 300 + i / 5 * -550f;
            cardInfoIns.GetComponent<RectTransform>().anchoredPosition3D = cardInfoVec3;
            cardInfoIns.transform.localScale = Vector3.one;
            cardInfoList_Library.Add(nowCardInfo);

            nowCardInfo.StopCastManyAnim();
        }
    }

    public void InventorySync()
    {
        // Full rebuild: every inventory view is destroyed, the cards are re-filtered, and one new
        // CardInfo is created per filtered card.
        DestroyInventory();
        MakeList();

        RectTransform inventoryCardRT = inventoryCardFolder.GetComponent<RectTransform>();
        widthVec2.x = 375;
        // The height is at least 2000 and otherwise grows by 80 per card plus 550. 30 cards give
        // 2950; 10 cards give 1350, which rises to 2000.
        widthVec2.y = Mathf.Max(2000, cardList_Sort.Count * 80 + 550);
        inventoryCardRT.sizeDelta = widthVec2;
        cardInfoVec3.x = 0;
        // The folder sits at -height/2 + 115, for example -885 for a height of 2000.
        cardInfoVec3.y = -widthVec2.y / 2f + 115f;
        cardInfoVec3.z = 0f;
        inventoryCardRT.anchoredPosition3D = cardInfoVec3;

        for (int i = 0; i < cardList_Sort.Count; i++)
        {
            cardInfoIns = (GameObject)Instantiate(Resources.Load("Prefabs/Card"));
            nowCardInfo = cardInfoIns.GetComponent<CardInfo>();
            nowCardInfo.type = CardInfo.CardInfoType.DeckEdit_Inventory;
            nowCardInfo.card = cardList_Sort[i];
            nowCardInfo.cardHelper.targetVec3 = new Vector3(350, 0, 0);
            nowCardInfo.Sync();
            // Card views are parented to cardInfoFolder, while the folder sized above is
            // inventoryCardFolder.
            cardInfoIns.transform.SetParent(cardInfoFolder.transform);
            cardInfoVec3.x = 0;
            // Cards stack downward 80 apart, starting 400 below the top edge. With a height of
            // 2000, card 0 is at y 600 and card 3 at y 360.
            cardInfoVec3.y = widthVec2.y / 2f + i * -80f - 400;
            cardInfoIns.GetComponent<RectTransform>().anchoredPosition3D = cardInfoVec3;
            cardInfoIns.transform.localScale = Vector3.one;
            cardInfoList_Inventory.Add(nowCardInfo);
        }
    }

    /// <summary>
    /// Precondition: slotList must hold at least as many entries as the player has slot lists, or
    /// the first loop runs past its end. Slots beyond the player's count keep their current
    /// cardList.
    /// </summary>
    public void MakeSlot()
    {
        for (int i = 0; i < GameSceneManager.instance.player.cardListList_Slot.Count; i++)
        {
            slotList[i].cardList = GameSceneManager.instance.player.cardListList_Slot[i].cardList;
        }

        for (int i = 0; i < slotList.Count; i++)
        {
            // Every slot gets its position as its index, builds its CardInfo views and syncs.
            slotList[i].index = i;
            slotList[i].InsCardInfo();
            slotList[i].Sync();
        }
    }

    /// <summary>
    /// Appends the dragged card to the target's slot and takes it out of the inventory; the
    /// inventory is rebuilt before the slot syncs.
    /// </summary>
    public void InventoryToEmpty(CardInfo cardInfo)
    {
        cardInfo_Target.slot.cardList.Add(cardInfo.card);
        cardList_Inventory.Remove(cardInfo.card);
        InventorySync();
        cardInfo_Target.slot.Sync();
    }
    /// <summary>
    /// The card goes into the situation CardInfo itself rather than into a list. type_From records
    /// the inventory, so a later replacement sends the card back there.
    /// </summary>
    public void InventoryToEmpty_Situation(CardInfo cardInfo)
    {
        cardInfo_Target.card = cardInfo.card;
        cardList_Inventory.Remove(cardInfo.card);
        InventorySync();
        cardInfo_Target.Sync();

        cardInfo_Target.type_From = CardInfo.CardInfoType.DeckEdit_Inventory;

        SituationManager.instance.nowSituation.Estimate();
    }
    /// <summary>
    /// Add runs before Remove, and Remove takes the first match. Inside a single slot [A,B,C],
    /// dropping A therefore gives [A,B,C,A] and then [B,C,A], moving A to the end.
    /// </summary>
    public void SlotToEmpty(CardInfo cardInfo)
    {
        cardInfo_Target.slot.cardList.Add(cardInfo.card);
        cardInfo.slot.cardList.Remove(cardInfo.card);
        cardInfo.slot.Sync();
        cardInfo_Target.slot.Sync();
    }
    /// <summary>
    /// Marks the situation card as coming from a game slot, so a later replacement returns it
    /// through SituationToSlot.
    /// </summary>
    public void SlotToEmpty_Situation(CardInfo cardInfo)
    {
        cardInfo_Target.card = cardInfo.card;
        cardInfo.slot.cardList.Remove(cardInfo.card);
        cardInfo.slot.Sync();
        cardInfo_Target.Sync();

        cardInfo_Target.type_From = CardInfo.CardInfoType.Game_Slot;

        SituationManager.instance.nowSituation.Estimate();
    }
    /// <summary>
    /// The target slot's acceptance of the dragged card was checked in SetCard; this checks whether
    /// the source slot can take the target's card. If it cannot, the target card goes to the
    /// inventory and the dragged card moves across. Otherwise the two views swap cards and both
    /// slots run InverseSync.
    /// </summary>
    public void SlotToSlot(CardInfo cardInfo)
    {
        if (!CardManager.instance.CheckSlotAble(cardInfo.slot.cardType, cardInfo_Target.card))
        {
            SlotToInventory(cardInfo_Target);
            SlotToEmpty(cardInfo);
        }
        else
        {
            Card temp;
            temp = cardInfo_Target.card;
            cardInfo_Target.card = cardInfo.card;
            cardInfo.card = temp;

            cardInfo.Sync();
            cardInfo_Target.Sync();

            cardInfo.slot.InverseSync();
            cardInfo_Target.slot.InverseSync();
        }
    }
    public void SlotToInventory(CardInfo cardInfo)
    {
        cardList_Inventory.Add(cardInfo.card);
        cardInfo.slot.cardList.Remove(cardInfo.card);
        cardInfo.slot.Sync();
        InventorySync();
    }
    /// <summary>
    /// Returns the card to the inventory, empties the situation view and re-estimates the
    /// situation.
    /// </summary>
    public void SituationToInventory(CardInfo cardInfo)
    {
        cardList_Inventory.Add(cardInfo.card);
        cardInfo.card = null;
        cardInfo.Sync();
        InventorySync();

        SituationManager.instance.nowSituation.Estimate();
    }
    /// <summary>
    /// Sends the card back to the game slot named by its slotIndex.
    /// </summary>
    public void SituationToSlot(CardInfo cardInfo)
    {
        // An orderIndex of 2 appends. Any other value inserts at that index, capped at the list
        // count because List.Insert throws past Count; orderIndex 1 into an empty list inserts at
        // 0.
        if (cardInfo.card.orderIndex == 2)
        {
            GameSceneManager.instance.slotList[cardInfo.card.slotIndex].cardList.Add(cardInfo.card);
        }
        else
        {
            GameSceneManager.instance.slotList[cardInfo.card.slotIndex].cardList.Insert(Mathf.Min(cardInfo.card.orderIndex, GameSceneManager.instance.slotList[cardInfo.card.slotIndex].cardList.Count), cardInfo.card);
        }
        GameSceneManager.instance.slotList[cardInfo.card.slotIndex].Sync();
        cardInfo.card = null;
        cardInfo.Sync();

        SituationManager.instance.nowSituation.Estimate();
    }
    /// <summary>
    /// Swaps the two situation cards. When the target was empty, the source ends up with null,
    /// which is how the empty-target branch moves a card.
    /// </summary>
    public void SituationToSituation(CardInfo cardInfo)
    {
        Card temp;
        temp = cardInfo_Target.card;
        cardInfo_Target.card = cardInfo.card;
        cardInfo.card = temp;

        cardInfo_Target.Sync();
        cardInfo.Sync();

        SituationManager.instance.nowSituation.Estimate();
    }
    /// <summary>
    /// The order is needed because the target's position is read while its card is still there.
    /// With slot [A,B,C] and target B at order index 1, inserting X gives [A,X,B,C] and removing B
    /// gives [A,X,C].
    /// </summary>
    public void InventoryToSlot(CardInfo cardInfo)
    {
        cardList_Inventory.Add(cardInfo_Target.card);
        cardInfo_Target.slot.cardList.Insert(cardInfo_Target.GetOrderIndex(), cardInfo.card);
        cardInfo_Target.slot.cardList.Remove(cardInfo_Target.card);
        cardList_Inventory.Remove(cardInfo.card);
        cardInfo_Target.slot.Sync();
        InventorySync();
    }
    public void InventoryToSituation(CardInfo cardInfo)
    {
        cardInfo_Target.card = cardInfo.card;
        cardList_Inventory.Remove(cardInfo.card);
        InventorySync();
        cardInfo_Target.Sync();

        cardInfo_Target.type_From = CardInfo.CardInfoType.DeckEdit_Inventory;

        SituationManager.instance.nowSituation.Estimate();
    }
    public void SlotToSituation(CardInfo cardInfo)
    {
        cardInfo_Target.card = cardInfo.card;
        cardInfo.slot.cardList.Remove(cardInfo.card);
        cardInfo_Target.Sync();
        cardInfo.slot.Sync();

        cardInfo_Target.type_From = CardInfo.CardInfoType.Game_Slot;

        SituationManager.instance.nowSituation.Estimate();
    }

    public void SetCard(CardInfo cardInfo)
    {
        // No target means the drop landed on no card. A slot or situation card returns to the
        // inventory only when the pointer is in the inventory area; the cards are saved either
        // way.
        if (cardInfo_Target == null)
        {
            if (cardInfo.type == CardInfo.CardInfoType.DeckEdit_Slot && isPointerIn)
            {
                SlotToInventory(cardInfo);
            }
            if (cardInfo.type == CardInfo.CardInfoType.Situation && isPointerIn)
            {
                SituationToInventory(cardInfo);
            }
            GameSceneManager.instance.player.SaveCards();
            return;
        }

        // The target slot must accept the dragged card; a refusal returns before any move and
        // without saving.
        if (cardInfo_Target.slot != null)
        {
            if (!CardManager.instance.CheckSlotAble(cardInfo_Target.slot.cardType, cardInfo.card))
            {
                return;
            }
        }

        // A card of tier -1 is treated the same as no card, so the target counts as an empty
        // place.
        if (cardInfo_Target.card == null || cardInfo_Target.card.tier == -1)
        {
            if (cardInfo.type == CardInfo.CardInfoType.DeckEdit_Inventory && cardInfo_Target.type == CardInfo.CardInfoType.DeckEdit_Slot)
            {
                InventoryToEmpty(cardInfo);
            }
            if (cardInfo.type == CardInfo.CardInfoType.DeckEdit_Slot && cardInfo_Target.type == CardInfo.CardInfoType.DeckEdit_Slot)
            {
                SlotToEmpty(cardInfo);
            }
            if (cardInfo.type == CardInfo.CardInfoType.DeckEdit_Inventory && cardInfo_Target.type == CardInfo.CardInfoType.Situation)
            {
                InventoryToEmpty_Situation(cardInfo);
            }
            if (cardInfo.type == CardInfo.CardInfoType.Game_Slot && cardInfo_Target.type == CardInfo.CardInfoType.Situation)
            {
                SlotToEmpty_Situation(cardInfo);
            }
            if (cardInfo.type == CardInfo.CardInfoType.Situation && cardInfo_Target.type == CardInfo.CardInfoType.Situation)
            {
                SituationToSituation(cardInfo);
            }
        }
        else
        {
            if (cardInfo.type == CardInfo.CardInfoType.DeckEdit_Inventory && cardInfo_Target.type == CardInfo.CardInfoType.DeckEdit_Slot)
            {
                // The target holds a card while its slot list is empty, so the dragged card is
                // appended rather than swapped in.
                if (cardInfo_Target.slot.cardList.Count == 0)
                {
                    InventoryToEmpty(cardInfo);
                }
                else
                {
                    InventoryToSlot(cardInfo);
                }
            }
            if (cardInfo.type == CardInfo.CardInfoType.DeckEdit_Slot && cardInfo_Target.type == CardInfo.CardInfoType.DeckEdit_Slot)
            {
                SlotToSlot(cardInfo);
            }
            if (cardInfo.type == CardInfo.CardInfoType.DeckEdit_Inventory && cardInfo_Target.type == CardInfo.CardInfoType.Situation)
            {
                // Before the dragged card is placed, the card already in the situation goes back
                // to where its type_From says it came from.
                if (cardInfo_Target.type_From == CardInfo.CardInfoType.Game_Slot)
                {
                    SituationToSlot(cardInfo_Target);
                }
                if (cardInfo_Target.type_From == CardInfo.CardInfoType.DeckEdit_Inventory)
                {
                    SituationToInventory(cardInfo_Target);
                }

                InventoryToSituation(cardInfo);
            }
            if (cardInfo.type == CardInfo.CardInfoType.Game_Slot && cardInfo_Target.type == CardInfo.CardInfoType.Situation)
            {
                // When the dragged card and the situation card share a slot, the dragged card's
                // cardIndex is remembered, because returning the other card into that slot can
                // shift positions.
                int cardIndex = -1;
                if (cardInfo.card.slotIndex == cardInfo_Target.card.slotIndex)
                {
                    cardIndex = cardInfo.card.cardIndex;
                }

                if (cardInfo_Target.type_From == CardInfo.CardInfoType.Game_Slot)
                {
                    SituationToSlot(cardInfo_Target);
                }
                if (cardInfo_Target.type_From == CardInfo.CardInfoType.DeckEdit_Inventory)
                {
                    SituationToInventory(cardInfo_Target);
                }

                if (cardIndex != -1)
                {
                    // Finds the dragged card by cardIndex in its slot's list after the return, and
                    // moves the CardInfo at that position.
                    SlotToEmpty_Situation(GameSceneManager.instance.slotList[cardInfo.card.slotIndex].cardInfoList[GameSceneManager.instance.slotList[cardInfo.card.slotIndex].cardList.FindIndex(a => a.cardIndex == cardIndex)]);
                }
                else
                {
                    SlotToEmpty_Situation(cardInfo);
                }
            }
            if (cardInfo.type == CardInfo.CardInfoType.Situation && cardInfo_Target.type == CardInfo.CardInfoType.Situation)
            {
                SituationToSituation(cardInfo);
            }

        }
        // Every completed move saves the cards; only the slot-refusal return skips this.
        GameSceneManager.instance.player.SaveCards();
    }

    public void EnemyLibraryButton()
    {
        // Updates the story state, then swaps in the enemy prefab whose Resources path is
        // "Enemys/" plus the enum name.
        SaveLoadManager.instance.unlockLevel = 13;
        SaveLoadManager.instance.StorySync();

        if (enemyIns != null)
        {
            Destroy(enemyIns);
        }

        enemyIns = (GameObject)Instantiate(Resources.Load("Enemys/" + enemyNameEnum.ToString()));
        // The preset comes from the loaded prefab's Character. MakeCardDataList and the player's
        // Setting run before this screen's Setting rebuilds the slots and the inventory.
        SaveLoadManager.instance.preset = enemyIns.GetComponent<Character>().preset;

        SaveLoadManager.instance.preset.MakeCardDataList();

        GameSceneManager.instance.player.Setting();

        Setting();
    }

    public void ChangeEnemyButton(int index)
    {
        // Steps through the enemy enum by the given offset; a step onto Null or past the defined
        // values is ignored.
        int nextEnemy = (int)enemyNameEnum + index;
        if (nextEnemy == (int)EnemyNameEnum.Null || !Enum.IsDefined(typeof(EnemyNameEnum), nextEnemy)) return;
        enemyNameEnum = (EnemyNameEnum)nextEnemy;
        enemyNameText.text = enemyNameEnum.ToString();
        EnemyLibraryButton();
    }

    /// <summary>
    /// Applies a single helper type to every card view in every slot.
    /// </summary>
    public void AllSlotTypeTo(CardHelper.CardHelperType cardHelperType)
    {
        for (int i = 0; i < slotList.Count; i++)
        {
            for (int j = 0; j < slotList[i].cardInfoList.Count; j++)
            {
                slotList[i].cardInfoList[j].cardHelper.TypeTo(cardHelperType);
            }
        }
    }

    public void Warning_SlotOpen()
    {
        // Turning the object off and then on restarts it even when it is already showing; the
        // index selects the Translater entry to display.
        deckEditWarning.gameObject.SetActive(false);
        deckEditWarning.gameObject.SetActive(true);
        warningTranslater.index = 152;
        warningTranslater.Sync();
    }
    public void Warning_SlotError()
    {
        deckEditWarning.gameObject.SetActive(false);
        deckEditWarning.gameObject.SetActive(true);
        warningTranslater.index = 153;
        warningTranslater.Sync();
    }
    public void Warning_DuelColor()
    {
        deckEditWarning.gameObject.SetActive(false);
        deckEditWarning.gameObject.SetActive(true);
        warningTranslater.index = 154;
        warningTranslater.Sync();
    }
}
