/*
 * Runs the pointer behaviour of a UI card: dragging it with the mouse, click-to-move between
 * deck-edit areas, and chains of helper copies with condition tooltips. Pointer callbacks only set
 * state (isMoving, isSelecting, isHelpWaiting, saved times and positions), and Update polls that
 * state each frame to make the card follow the cursor or to run HelperWork once the hover delay
 * has passed. Helper copies are built by InsTemp and InsTempWork, typed Help, and recorded on the
 * origin card's helper (cardInfo_Origin.cardHelper) in two parallel lists. showingIndexList keeps
 * chains from opening the same card twice. DestroyTempOver and DestroyTemp remove copies by depth,
 * and ShowToolTip fills tooltip panels from ConditionManager for one effect line.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class CardHelper : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler
{
    #region Information

    /// <summary>
    /// The card a helper chain belongs to. InsTempWork points every spawned copy's cardInfo_Origin
    /// back at it, so the shared chain state (temp lists, showingIndexList, targetVec3) is read
    /// through cardInfo_Origin.cardHelper.
    /// </summary>
    public CardInfo cardInfo_Origin;
    /// <summary>
    /// The card this component moves, positions and retypes. Code compares it with cardInfo_Origin
    /// to tell the original card from a spawned copy (see InsTempWork and InsTemp).
    /// </summary>
    public CardInfo cardInfo_Now;

    public Image image;
    public RectTransform imageRect;

    /// <summary>
    /// halfVec3 and halfVec2 are the image position and size used by HalfDragAble. fullVec2 is the
    /// size DragAble restores.
    /// </summary>
    public Vector3 halfVec3;
    public Vector2 fullVec2;
    public Vector2 halfVec2;

    /// <summary>
    /// Set by a successful grab in OnPointerDown and cleared in PointerUpWork. While it is set,
    /// Update moves the card to the cursor every frame.
    /// </summary>
    public bool isMoving;
    /// <summary>
    /// Set when a Game_Slot card is pressed or its helper opens. Copied onto each spawned helper
    /// and cleared by DestroyTemp. Update reads it to decide whether a mouse release presses the
    /// slot button.
    /// </summary>
    public bool isSelecting;

    /// <summary>
    /// Kept in step with tempList_Card: entry i in one list belongs with entry i in the other, and
    /// DestroyTempOver removes both at the same index.
    /// </summary>
    public List<CardInfo> tempList_CardInfo;
    public List<Card> tempList_Card;

    public GameObject tempPrefab;
    /// <summary>
    /// The most recently spawned helper object. While it is non-null, HelperWork returns at once.
    /// DestroyTemp sets it back to null so a new chain can open.
    /// </summary>
    public GameObject tempIns_CardInfo;
    public GameObject tempIns_Card;
    Card tempCard;
    CardInfo tempCardInfo;

    /// <summary>
    /// Offset added to the card's anchored position to place the next helper. Vector3.zero means
    /// unset, and HelperWork replaces it with (0, 200, 0).
    /// </summary>
    public Vector3 targetVec3;

    /// <summary>
    /// Card indices that the chain currently shows. EffectBackInput checks it so hovering a line
    /// never opens a card already on screen.
    /// </summary>
    public List<int> showingIndexList;

    public enum CardHelperType { Tooltip, DragAble, Moving, HalfDragAble, }

    #endregion Information

    #region Development

    public Vector3 nowVec3;
    public Vector3 originVec3;

    /// <summary>
    /// Press time saved in OnPointerDown. PointerUpWork compares it with the release time to tell a
    /// click from a drag.
    /// </summary>
    public float ClickTime_Saved;
    /// <summary>
    /// isHelpWaiting, helperTime_Saved and helperTime_Need form a one-shot timer, armed by
    /// SetHelperNeed and consumed in Update.
    /// </summary>
    public bool isHelpWaiting;
    public float helperTime_Saved;
    public float helperTime_Need;
    #endregion Development

    void Start()
    {

    }

    void Update()
    {
        // On mouse release during a selection, only the top-level card (depth 0) whose card has
        // orderIndex 0 presses the slot button.
        if (Input.GetMouseButtonUp(0) && isSelecting)
        {
            if (cardInfo_Now.depth == 0 && cardInfo_Origin.card.orderIndex == 0)
            {
                cardInfo_Origin.slot.ButtonWork();
            }
        }
        // The check is strictly greater than. With the zero delay from OnPointerEnter, the
        // difference is 0 in the arming frame, so HelperWork runs on the next frame.
        if (isHelpWaiting && Time.time - helperTime_Saved > helperTime_Need)
        {
            HelperWork();
            isHelpWaiting = false;
        }
        if (isMoving)
        {
            // The mouse position goes through the UI camera to world space and is then divided by
            // the canvas scale to give anchored coordinates. For example, world x 2.0 with canvas
            // scale 0.01 gives anchored x 200.
            nowVec3 = GameSceneManager.instance.camera_UI.ScreenToWorldPoint(Input.mousePosition);
            nowVec3.x /= MapManager.instance.canvas.gameObject.transform.localScale.x;
            nowVec3.y /= MapManager.instance.canvas.gameObject.transform.localScale.y;
            cardInfo_Now.rect.anchoredPosition3D = nowVec3;

            // Pressing Left Alt mid-drag drops the card exactly as a mouse release would.
            if (Input.GetKeyDown(KeyCode.LeftAlt))
            {
                PointerUpWork();
            }
        }
    }

    /// <summary>
    /// Arms the delayed HelperWork call. A second call before it fires restarts the wait from the
    /// current time.
    /// </summary>
    public void SetHelperNeed(float needTime)
    {
        isHelpWaiting = true;
        helperTime_Saved = Time.time;
        helperTime_Need = needTime;
    }

    /// <summary>
    /// Switches which parts of the card take UI raycasts. Moving turns all of them off so pointer
    /// events reach whatever is under the dragged card. DragAble lets the card image and shadow
    /// catch events but not the effect-line checkers. Tooltip gives the checkers the events so
    /// hovering a line can show its tooltip. HalfDragAble shrinks the image to halfVec2 at
    /// halfVec3, so only part of the card drags and the checkers stay hoverable.
    /// </summary>
    public void TypeTo(CardHelperType cardHelperType)
    {
        switch (cardHelperType)
        {
            case CardHelperType.DragAble:
                // The image rect is reset to full size only when it has been assigned; the raycast
                // flags below are set either way.
                if(imageRect != null)
                {
                    image.raycastTarget = true;
                    imageRect.anchoredPosition3D = Vector3.zero;
                    imageRect.sizeDelta = fullVec2;
                }
                image.raycastTarget = true;
                cardInfo_Now.shadowImage.raycastTarget = true;
                for (int i=0; i<cardInfo_Now.checkerList.Count; i++)
                {
                    cardInfo_Now.checkerList[i].image.raycastTarget = false;
                }
                cardInfo_Now.checker_CastCondition.image.raycastTarget = false;
                break;
            case CardHelperType.Moving:
                image.raycastTarget = false;
                cardInfo_Now.shadowImage.raycastTarget = false;
                for (int i = 0; i < cardInfo_Now.checkerList.Count; i++)
                {
                    cardInfo_Now.checkerList[i].image.raycastTarget = false;
                }
                cardInfo_Now.checker_CastCondition.image.raycastTarget = false;
                break;
            case CardHelperType.Tooltip:
                image.raycastTarget = false;
                cardInfo_Now.shadowImage.raycastTarget = true;
                for (int i = 0; i < cardInfo_Now.checkerList.Count; i++)
                {
                    cardInfo_Now.checkerList[i].image.raycastTarget = true;
                }
                cardInfo_Now.checker_CastCondition.image.raycastTarget = true;
                break;
            case CardHelperType.HalfDragAble:
                image.raycastTarget = true;
                imageRect.anchoredPosition3D = halfVec3;
                imageRect.sizeDelta = halfVec2;
                cardInfo_Now.shadowImage.raycastTarget = false;
                for (int i = 0; i < cardInfo_Now.checkerList.Count; i++)
                {
                    cardInfo_Now.checkerList[i].image.raycastTarget = true;
                }
                cardInfo_Now.checker_CastCondition.image.raycastTarget = true;
                break;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Hover is ignored while GameSceneManager reports an effect playing.
        if (GameSceneManager.instance.isEffectNow) { return; }

        if (cardInfo_Now.type == CardInfo.CardInfoType.Help) { return; }
        // Deck-edit slot cards and Situation cards only register themselves as the drop target;
        // they never open helpers.
        if (cardInfo_Now.type == CardInfo.CardInfoType.DeckEdit_Slot)
        {
            GameSceneManager.instance.deckEdit.cardInfo_Target = cardInfo_Now;
            return;
        }
        if (cardInfo_Now.type == CardInfo.CardInfoType.Situation)
        {
            GameSceneManager.instance.deckEdit.cardInfo_Target = cardInfo_Now;
            return;
        }

        // Any other card clears the drop target and schedules HelperWork with zero delay, so it
        // runs on the next frame.
        GameSceneManager.instance.deckEdit.cardInfo_Target = null;
        SetHelperNeed(0f);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // If this component still holds spawned copies, leaving keeps the helpers open. Otherwise
        // every helper is removed through GameSceneManager.
        if (tempList_CardInfo.Count != 0)
        {
            return;
        }
        GameSceneManager.instance.DestroyHelpers();
    }

    /// <summary>
    /// The right button is ignored. Each guard below can end the press before the grab, and the
    /// grab itself runs only for a draggable card with a card whose tier is not -1.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            return;
        }

        // This is set before the drag checks, so a non-draggable Game_Slot card still presses its
        // slot button on release in Update.
        if (cardInfo_Origin.type == CardInfo.CardInfoType.Game_Slot)
        {
            isSelecting = true;
        }
        if (!cardInfo_Now.isDragAble)
        {
            return;
        }

        // Only deck-edit slot and Situation cards record a press time, because only they have the
        // quick-click path in PointerUpWork.
        if (cardInfo_Now.type == CardInfo.CardInfoType.DeckEdit_Slot || cardInfo_Now.type == CardInfo.CardInfoType.Situation)
        {
            ClickTime_Saved = Time.time;
        }
        if (cardInfo_Now.card == null)
        {
            return;
        }
        if (cardInfo_Origin.card.tier == -1)
        {
            return;
        }
        // Clears the hover target and records the held card for the deck editor. HelperWork checks
        // cardInfo_Clicked to block helpers for inventory cards while a card is held.
        GameSceneManager.instance.deckEdit.cardInfo_Target = null;
        GameSceneManager.instance.deckEdit.cardInfo_Clicked = cardInfo_Origin;
        // Grabbing a real card tears down its helper chain. Grabbing a helper copy leaves the
        // chain in place but turns off further helpers for that copy.
        if (cardInfo_Now.type != CardInfo.CardInfoType.Help)
        {
            cardInfo_Origin.cardHelper.DestroyTemp();
        }
        else
        {
            cardInfo_Now.isHelpAble = false;
        }
        // During a deck-edit drag all slots switch to full-size raycasts so each can register as a
        // drop target. PointerUpWork switches them back to HalfDragAble.
        if (cardInfo_Now.type == CardInfo.CardInfoType.DeckEdit_Inventory || cardInfo_Now.type == CardInfo.CardInfoType.DeckEdit_Slot)
        {
            GameSceneManager.instance.deckEdit.AllSlotTypeTo(CardHelperType.DragAble);
        }

        isMoving = true;
        SoundManager.instance.InsSFX(SFXNameEnum.SFX_47_CardGrab);
        TypeTo(CardHelperType.Moving);

        // Position, parent and sibling index are saved so PointerUpWork can put the card back
        // exactly. The card is then moved under forwardFolder for the drag.
        originVec3 = cardInfo_Now.transform.position;
        cardInfo_Now.parent_Saved = cardInfo_Now.transform.parent;
        cardInfo_Now.transformIndex_Saved = cardInfo_Now.transform.GetSiblingIndex();
        cardInfo_Now.transform.SetParent(GameSceneManager.instance.forwardFolder.transform);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        PointerUpWork();
    }

    /// <summary>
    /// Order matters: slots go back to HalfDragAble before any guard, then the quick-click path,
    /// then the end of the drag, and finally the drop is handed to deckEdit.SetCard.
    /// </summary>
    private void PointerUpWork()
    {
        if (cardInfo_Now.type == CardInfo.CardInfoType.DeckEdit_Inventory || cardInfo_Now.type == CardInfo.CardInfoType.DeckEdit_Slot)
        {
            GameSceneManager.instance.deckEdit.AllSlotTypeTo(CardHelperType.HalfDragAble);
        }

        if (cardInfo_Now.card == null)
        {
            return;
        }

        if (!cardInfo_Now.isDragAble)
        {
            return;
        }

        if (cardInfo_Origin.card.tier == -1)
        {
            return;
        }

        // Quick click: a press at 10.00 s and release at 10.15 s gives 0.15 < 0.2, so the card
        // moves at once. A slot card goes to the inventory, and a Situation card goes back to
        // where its type_From says it came from. A release at 10.25 s takes the drag path.
        if (cardInfo_Now.type == CardInfo.CardInfoType.DeckEdit_Slot || cardInfo_Now.type == CardInfo.CardInfoType.Situation)
        {
            if (Time.time - ClickTime_Saved < 0.2f)
            {
                if (cardInfo_Now.type == CardInfo.CardInfoType.DeckEdit_Slot)
                {
                    GameSceneManager.instance.deckEdit.SlotToInventory(cardInfo_Now);
                }
                if (cardInfo_Now.type == CardInfo.CardInfoType.Situation)
                {
                    if (cardInfo_Now.type_From == CardInfo.CardInfoType.Game_Slot)
                    {
                        GameSceneManager.instance.deckEdit.SituationToSlot(cardInfo_Now);
                    }
                    if (cardInfo_Now.type_From == CardInfo.CardInfoType.DeckEdit_Inventory)
                    {
                        GameSceneManager.instance.deckEdit.SituationToInventory(cardInfo_Now);
                    }
                }
                // The click path restores the saved transform, clears the held card, saves the
                // player's cards and returns before SetCard runs.
                GameSceneManager.instance.deckEdit.cardInfo_Clicked = null;
                isMoving = false;
                cardInfo_Now.transform.position = originVec3;
                cardInfo_Now.transform.parent = cardInfo_Now.parent_Saved;
                cardInfo_Now.transform.SetSiblingIndex(cardInfo_Now.transformIndex_Saved);
                cardInfo_Now.parent_Saved = null;
                cardInfo_Now.transform.localScale = Vector3.one;
                GameSceneManager.instance.player.SaveCards();
                return;
            }
        }
        // End of a drag. The card always snaps back to its saved parent, index and position. Any
        // actual move is made by SetCard below. Helpers are removed only when no drop target was
        // registered.
        if (isMoving)
        {
            GameSceneManager.instance.deckEdit.cardInfo_Clicked = null;
            if (GameSceneManager.instance.deckEdit.cardInfo_Target == null)
            {
                GameSceneManager.instance.DestroyHelpers();
            }
            TypeTo(CardHelperType.DragAble);
            isMoving = false;
            SoundManager.instance.InsSFX(SFXNameEnum.SFX_48_CardPutDown);
            cardInfo_Now.transform.position = originVec3;
            cardInfo_Now.transform.parent = cardInfo_Now.parent_Saved;
            cardInfo_Now.transform.SetSiblingIndex(cardInfo_Now.transformIndex_Saved);
            cardInfo_Now.parent_Saved = null;
            cardInfo_Now.transform.localScale = Vector3.one;
        }

        if (GameSceneManager.instance.deckEdit != null)
        {
            // The threshold scales 400 pixels from a 2560-pixel width: 400 at 2560 and 300 at
            // 1920. With the full deck open, a release left of it counts as inside the deck panel
            // and clears the target.
            float threeEighth = 400f * Screen.width / 2560f;
            if (GameSceneManager.instance.isDeckOpen_Full)
            {
                if (Input.mousePosition.x < threeEighth)
                {
                    GameSceneManager.instance.deckEdit.isPointerIn = true;
                    GameSceneManager.instance.deckEdit.cardInfo_Target = null;
                }
            }
            GameSceneManager.instance.deckEdit.SetCard(cardInfo_Origin);
        }
    }

    /// <summary>
    /// The guards require no helper already spawned, a card that is not itself a helper, and an
    /// origin that allows helpers. Existing helpers are then cleared before a new chain opens.
    /// </summary>
    public void HelperWork()
    {
        if (tempIns_CardInfo != null) { return; }
        if (cardInfo_Now.type == CardInfo.CardInfoType.Help) { return; }
        if (!cardInfo_Origin.isHelpAble) { return; }

        GameSceneManager.instance.DestroyHelpers();
        switch (cardInfo_Origin.type)
        {
            case CardInfo.CardInfoType.Game_Slot:
                isSelecting = true;
                break;
            case CardInfo.CardInfoType.DeckEdit_Inventory:
                // An inventory card opens no helper while another card is held in the deck editor.
                if (GameSceneManager.instance.deckEdit.cardInfo_Clicked != null) { return; }
                break;
            case CardInfo.CardInfoType.CardPack:
                break;

        }


        if (targetVec3 == Vector3.zero)
        {
            targetVec3 = new Vector3(0f, 200f, 0f);
        }

        // The first helper is a fresh copy of this card, placed at targetVec3 from it.
        InsTemp(cardInfo_Now.card.cardIndex);
    }

    /// <summary>
    /// Handles hovering an effect line, where index -1 means the cast condition. It highlights the
    /// line, shows its tooltips, and trims the chain to this card's depth. If the line turns into
    /// another card not yet shown, it spawns that card beside the chain. An index past the last
    /// line does nothing.
    /// </summary>
    public void EffectBackInput(CardInfo cardInfo, int index)
    {
        if (cardInfo.card.lineList.Count <= index)
        {
            return;
        }
        ShowToolTip(cardInfo, index);
        if (index != -1)
        {
            cardInfo.checkerList[index].image.color = cardInfo.cardinfoCheckerColor_In;
            // If the target card is already shown or is the origin's own card, the method returns
            // before trimming, so the chain stays as it is.
            if (cardInfo_Origin.cardHelper.showingIndexList.Exists(a => a == cardInfo.card.lineList[index].changeCardIndex)
                || cardInfo_Origin.card.cardIndex == cardInfo.card.lineList[index].changeCardIndex)
            {
                return;
            }
        }
        cardInfo_Origin.cardHelper.DestroyTempOver(cardInfo.depth);
        if (index != -1 && cardInfo.card.lineList[index].changeCardIndex != -1)
        {
            if (cardInfo_Origin.type == CardInfo.CardInfoType.Game_Slot)
            {
                // On a game slot the helper rises with the card's order. For example, orderIndex 2
                // gives (350, 0, 0) + 2 × (0, 42, 0) = (350, 84, 0).
                targetVec3 = new Vector3(350f, 0f, 0f) + cardInfo_Origin.card.orderIndex * new Vector3(0, 42, 0);
            }
            else
            {
                targetVec3 = new Vector3(350f, 0f, 0f);
            }
            if (cardInfo_Origin.type == CardInfo.CardInfoType.DeckEdit_Slot)
            {
                // For the deck-edit slot with index 4 the helper opens to the left. The (-350, 0,
                // 0) offset also makes InsTempWork turn on rightBlock.
                if (cardInfo_Origin.slot.index == 4)
                {
                    targetVec3 = new Vector3(-350f, 0f, 0f);
                }
            }
            InsTemp(cardInfo.card.lineList[index].changeCardIndex);
        }
    }

    /// <summary>
    /// Pairs a condition index with the side flag that ConditionManager.GetDescription takes.
    /// </summary>
    [System.Serializable]
    public class TooltipInfo
    {
        public int index;
        public bool isLeftside;
        public TooltipInfo(int _index, bool _isLeftSide)
        {
            index = _index;
            isLeftside = _isLeftSide;
        }
    }
    public List<int> tooltipIndexList;
    public List<TooltipInfo> tooltipInfoList;

    /// <summary>
    /// Builds tooltipInfoList and then fills panels from it. For index -1 only the cast condition
    /// is added. Otherwise it adds the conditions parsed from the effect string (flag false), then
    /// the line's own conditions (flag true), then one fixed entry if the line changes card: 98
    /// when the target is the origin card, else 97 unless 99 was parsed. Entries with empty
    /// descriptions are dropped.
    /// </summary>
    public void ShowToolTip(CardInfo cardInfo, int index)
    {
        tooltipIndexList.Clear();
        tooltipInfoList.Clear();

        if (index == -1 && cardInfo.card.castCondition != null)
        {
            tooltipInfoList.Add(new TooltipInfo(cardInfo.card.castCondition.conditionIndex, true));
        }
        else if (index != -1)
        {
            tooltipIndexList = ConditionManager.instance.GetConditionIndexList(cardInfo.card.lineList[index].effectString);
            for (int i = 0; i < tooltipIndexList.Count; i++)
            {
                tooltipInfoList.Add(new TooltipInfo(tooltipIndexList[i], false));
            }
            for (int i = 0; i < cardInfo.card.lineList[index].conditionList.Count; i++)
            {
                tooltipInfoList.Add(new TooltipInfo(cardInfo.card.lineList[index].conditionList[i].conditionIndex, true));
            }
            if (cardInfo.card.lineList[index].changeCardIndex != -1)
            {
                if (cardInfo.cardHelper.cardInfo_Origin.card.cardIndex == cardInfo.card.lineList[index].changeCardIndex)
                {
                    tooltipInfoList.Add(new TooltipInfo(98, false));
                }
                else if (!tooltipIndexList.Exists(a => a == 99))
                {
                    tooltipInfoList.Add(new TooltipInfo(97, false));
                }
            }
        }

        // The loop runs backwards so RemoveAt does not shift entries that have not been checked
        // yet.
        for (int i = tooltipInfoList.Count - 1; i > -1; i--)
        {
            if (string.IsNullOrEmpty(ConditionManager.instance.GetDescription(tooltipInfoList[i].index, cardInfo_Origin.card.owner.isPlayer, tooltipInfoList[i].isLeftside)))
            {
                tooltipInfoList.RemoveAt(i);
            }
        }

        // The panels open downward for a deck-edit slot card that has tier -1 or is first in its
        // slot, and for helpers of a game-slot card. Otherwise the Up set is used.
        if (cardInfo_Origin.type == CardInfo.CardInfoType.DeckEdit_Slot)
        {
            if (cardInfo_Origin.card.tier == -1 || cardInfo_Origin.slot.cardList.FindIndex(a => a == cardInfo_Origin.card) == 0)
            {
                cardInfo_Origin.isDownHelper = true;
            }
        }
        if (cardInfo_Origin.type == CardInfo.CardInfoType.Game_Slot && cardInfo_Now.type == CardInfo.CardInfoType.Help)
        {
            cardInfo_Now.isDownHelper = true;
        }
        if (cardInfo_Origin.isDownHelper)
        {
            cardInfo.tooltipList = cardInfo.tooltipList_Down;
            cardInfo.helperTextList = cardInfo.helperTextList_Down;
            cardInfo.helperTextList_Title = cardInfo.helperTextList_DownTitle;
        }
        else
        {
            cardInfo.tooltipList = cardInfo.tooltipList_Up;
            cardInfo.helperTextList = cardInfo.helperTextList_Up;
            cardInfo.helperTextList_Title = cardInfo.helperTextList_UpTitle;
        }

        // Deck-slot tooltips are moved into slotTempFolder before being shown.
        if (cardInfo_Origin.type == CardInfo.CardInfoType.DeckEdit_Slot)
        {
            for (int i=0; i<cardInfo.tooltipList.Count; i++)
            {
                cardInfo.tooltipList[i].transform.SetParent(GameSceneManager.instance.deckEdit.slotTempFolder.transform);
            }
        }
        // Every panel is hidden first, and then the first tooltipInfoList.Count panels are shown
        // in list order. tooltipList needs at least that many entries.
        for (int i = 0; i < cardInfo.tooltipList.Count; i++)
        {
            cardInfo.tooltipList[i].SetActive(false);
        }
        for (int i = 0; i < tooltipInfoList.Count; i++)
        {
            cardInfo.tooltipList[i].SetActive(true);
            cardInfo.helperTextList_Title[i].text = CardManager.instance.Specialize(ConditionManager.instance.GetConditionName(tooltipInfoList[i].index, cardInfo_Origin.card.owner.isPlayer), false);
            cardInfo.helperTextList[i].text = CardManager.instance.Specialize(ConditionManager.instance.GetDescription(tooltipInfoList[i].index, cardInfo_Origin.card.owner.isPlayer, tooltipInfoList[i].isLeftside), false);
        }
    }

    /// <summary>
    /// Undoes EffectBackInput's highlight and tooltips but keeps any helper that was spawned. An
    /// index past the last line does nothing.
    /// </summary>
    public void EffectBackOutput(CardInfo cardInfo, int index)
    {
        if (cardInfo.card.lineList.Count <= index)
        {
            return;
        }
        if (index != -1)
        {
            cardInfo.checkerList[index].image.color = cardInfo.cardinfoCheckerColor_Out;
        }
        HideToolTip(cardInfo, index);
    }

    public void HideToolTip(CardInfo cardInfo, int index)
    {
        for (int i = 0; i < cardInfo_Now.tooltipList.Count; i++)
        {
            cardInfo.tooltipList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Leaves exactly one helper and plays "keyUse" on it. With no helper, one is spawned; with two
    /// or more, the chain is cleared and one is respawned; a single helper is reused. targetVec3 is
    /// zeroed first, so a copy spawned by the origin itself lands on the card's own position.
    /// </summary>
    public void UseCardEffect()
    {
        cardInfo_Origin.cardHelper.targetVec3 = Vector3.zero;
        if (cardInfo_Origin.cardHelper.tempList_CardInfo.Count == 0)
        {
            InsTemp(cardInfo_Now.card.cardIndex);
        }
        else if (cardInfo_Origin.cardHelper.tempList_CardInfo.Count >= 2)
        {
            DestroyTemp();
            cardInfo_Origin.cardHelper.InsTemp(cardInfo_Now.card.cardIndex);
        }
        cardInfo_Origin.cardHelper.tempList_CardInfo[0].anim.SetTrigger("keyUse");
    }

    /// <summary>
    /// The trigger goes to the first helper when one exists, otherwise to this card's own animator.
    /// </summary>
    public void SetTrigger(string trigger)
    {
        if (tempList_CardInfo.Count != 0)
        {
            tempList_CardInfo[0].anim.SetTrigger(trigger);
            return;
        }
        cardInfo_Now.anim.SetTrigger(trigger);
    }

    /// <summary>
    /// Wraps an existing Card without cloning it. isNotTemp tells DestroyTempOver to remove only
    /// the display object and leave the Card alone.
    /// </summary>
    public void InsTemp(Card card)
    {
        cardInfo_Origin.cardHelper.showingIndexList.Add(card.cardIndex);

        tempIns_CardInfo = Instantiate(Resources.Load("Prefabs/Card") as GameObject);
        tempCardInfo = tempIns_CardInfo.GetComponent<CardInfo>();
        tempCard = card;

        tempCardInfo.isNotTemp = true;
        InsTempWork();
    }
    /// <summary>
    /// Builds a new Card from the prefab that CardManager names for cardIndex and marks it isTemp.
    /// It copies owner, enemy, castMany_Pure and slotIndex from the origin card, then calls Setting
    /// before layout.
    /// </summary>
    public void InsTemp(int cardIndex)
    {
        cardInfo_Origin.cardHelper.showingIndexList.Add(cardIndex);

        tempIns_CardInfo = Instantiate(Resources.Load("Prefabs/Card") as GameObject);
        tempIns_Card = Instantiate(Resources.Load("Cards_Original/" + CardManager.instance.IndexToName(CardPackType.Original, cardIndex).ToString()) as GameObject);
        tempCardInfo = tempIns_CardInfo.GetComponent<CardInfo>();
        tempCard = tempIns_Card.GetComponent<Card>();

        tempCard.isTemp = true;
        // fromCard is the origin's card for a first-level copy, and the hovered helper's card when
        // spawned from deeper in the chain.
        if (cardInfo_Origin.card == cardInfo_Now.card)
        {
            tempCard.fromCard = cardInfo_Origin.card;
        }
        else
        {
            tempCard.fromCard = cardInfo_Now.card;
        }
        tempCard.owner = cardInfo_Origin.card.owner;
        tempCard.enemy = cardInfo_Origin.card.enemy;
        tempCard.castMany_Pure = cardInfo_Origin.card.castMany_Pure;
        tempCard.slotIndex = cardInfo_Origin.card.slotIndex;
        tempCard.Setting();
        InsTempWork();
    }

    /// <summary>
    /// Links the copy to the chain's origin and gives it its own default child offset. It types the
    /// copy as Help, gives it the next depth, syncs it, places it at targetVec3 from cardInfo_Now,
    /// and records it in the origin's lists.
    /// </summary>
    private void InsTempWork()
    {
        tempCardInfo.card = tempCard;
        tempCardInfo.cardHelper.cardInfo_Origin = cardInfo_Origin;
        if (tempCardInfo.cardHelper.cardInfo_Origin.type == CardInfo.CardInfoType.DeckEdit_Inventory)
        {
            tempCardInfo.cardHelper.targetVec3 = new Vector3(350f, 0f, 0f);
        }
        if (tempCardInfo.cardHelper.cardInfo_Origin.type == CardInfo.CardInfoType.Game_Slot)
        {
            tempCardInfo.cardHelper.targetVec3 = new Vector3(350f, 0f, 0f);
        }
        if (tempCardInfo.cardHelper.cardInfo_Origin.type == CardInfo.CardInfoType.CardPack)
        {
            tempCardInfo.cardHelper.targetVec3 = new Vector3(350f, 0f, 0f);
        }
        if (tempCardInfo.cardHelper.cardInfo_Origin.type == CardInfo.CardInfoType.Help)
        {
            tempCardInfo.cardHelper.targetVec3 = new Vector3(350f, 0f, 0f);
        }
        // Only the two left-hand offsets, (-225, 200, 0) and (-350, 0, 0), turn on rightBlock.
        if (targetVec3 == new Vector3(-225f, 200f, 0f) || targetVec3 == new Vector3(-350f, 0f, 0f))
        {
            tempCardInfo.rightBlock.SetActive(true);
        }
        tempCardInfo.cardHelper.isSelecting = isSelecting;
        tempCardInfo.type = CardInfo.CardInfoType.Help;
        // Depth counts from 1: the first helper gets 1 and the second gets 2. The original card
        // stays depth 0, which Update and DestroyTempOver rely on.
        tempCardInfo.depth = cardInfo_Origin.cardHelper.tempList_CardInfo.Count + 1;
        tempCardInfo.Sync();
        if (cardInfo_Origin == cardInfo_Now)
        {
            switch (cardInfo_Origin.type)
            {
                case CardInfo.CardInfoType.Game_Slot:
                    // The copy is first parented beside the card's own container so the offset is
                    // applied in the same anchored space. It is then moved to the temp folder, and
                    // SetParent with the default worldPositionStays keeps that on-screen spot.
                    tempIns_CardInfo.transform.SetParent(gameObject.transform.parent.parent.parent);
                    tempIns_CardInfo.GetComponent<RectTransform>().anchoredPosition3D = cardInfo_Now.GetComponent<RectTransform>().anchoredPosition3D + targetVec3;
                    tempIns_CardInfo.transform.SetParent(GameSceneManager.instance.slotTempFolder.transform);
                    break;
                case CardInfo.CardInfoType.DeckEdit_Inventory:
                    tempIns_CardInfo.transform.SetParent(gameObject.transform.parent.parent.parent);
                    tempIns_CardInfo.GetComponent<RectTransform>().anchoredPosition3D = cardInfo_Now.GetComponent<RectTransform>().anchoredPosition3D + targetVec3;
                    tempIns_CardInfo.transform.SetParent(GameSceneManager.instance.deckEdit.slotTempFolder.transform);
                    break;
                case CardInfo.CardInfoType.DeckEdit_Slot:
                    tempIns_CardInfo.transform.SetParent(gameObject.transform.parent.parent.parent);
                    tempIns_CardInfo.GetComponent<RectTransform>().anchoredPosition3D = cardInfo_Now.GetComponent<RectTransform>().anchoredPosition3D + targetVec3;
                    tempIns_CardInfo.transform.SetParent(GameSceneManager.instance.deckEdit.slotTempFolder.transform);
                    break;
                default:
                    tempIns_CardInfo.transform.SetParent(gameObject.transform.parent.parent.parent);
                    tempIns_CardInfo.GetComponent<RectTransform>().anchoredPosition3D = cardInfo_Now.GetComponent<RectTransform>().anchoredPosition3D + targetVec3;
                    break;
            }
        }
        else
        {
            // A copy spawned from another helper goes straight into its folder and is placed
            // relative to the hovered helper.
            switch (cardInfo_Origin.type)
            {
                case CardInfo.CardInfoType.Game_Slot:
                    tempIns_CardInfo.transform.SetParent(GameSceneManager.instance.slotTempFolder.transform);
                    break;
                case CardInfo.CardInfoType.DeckEdit_Inventory:
                    tempIns_CardInfo.transform.SetParent(GameSceneManager.instance.deckEdit.slotTempFolder.transform);
                    break;
                case CardInfo.CardInfoType.DeckEdit_Slot:
                    tempIns_CardInfo.transform.SetParent(GameSceneManager.instance.deckEdit.slotTempFolder.transform);
                    break;
                case CardInfo.CardInfoType.Help:
                    tempIns_CardInfo.transform.SetParent(cardInfo_Origin.transform.parent);
                    break;
                case CardInfo.CardInfoType.CardPack:
                    tempIns_CardInfo.transform.SetParent(cardInfo_Origin.transform.parent);
                    break;
            }
            tempIns_CardInfo.GetComponent<RectTransform>().anchoredPosition3D = cardInfo_Now.GetComponent<RectTransform>().anchoredPosition3D + targetVec3;
        }
        // Reparenting with worldPositionStays can change localScale, so scale is reset to one.
        tempIns_CardInfo.transform.localScale = Vector3.one;
        cardInfo_Origin.cardHelper.tempList_CardInfo.Add(tempCardInfo);
        cardInfo_Origin.cardHelper.tempList_Card.Add(tempCard);
    }
    /// <summary>
    /// Removes every helper deeper than depthOver, walking backwards so paired RemoveAt calls stay
    /// aligned. Copies wrapping an existing card (isNotTemp) keep their Card object, while built
    /// copies destroy it too. -1 removes all, since depths start at 1. Hovering a line on a depth-1
    /// helper removes depth 2 and beyond.
    /// </summary>
    public void DestroyTempOver(int depthOver)
    {
        for (int i = tempList_CardInfo.Count - 1; i > -1; i--)
        {
            if (tempList_CardInfo[i].depth > depthOver)
            {
                if (tempList_CardInfo[i].isNotTemp)
                {
                    Destroy(tempList_CardInfo[i].gameObject);
                    cardInfo_Origin.cardHelper.showingIndexList.Remove(tempList_Card[i].cardIndex);
                    tempList_CardInfo.RemoveAt(i);
                    tempList_Card.RemoveAt(i);
                }
                else
                {
                    Destroy(tempList_CardInfo[i].gameObject);
                    cardInfo_Origin.cardHelper.showingIndexList.Remove(tempList_Card[i].cardIndex);
                    Destroy(tempList_Card[i].gameObject);
                    tempList_CardInfo.RemoveAt(i);
                    tempList_Card.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Fully resets the chain. It reactivates the origin card if copies existed, turns off its
    /// feedback animation, and clears the selection. Nulling tempIns_CardInfo lets HelperWork open
    /// a new chain, and DestroyTempOver(-1) then removes all copies.
    /// </summary>
    public void DestroyTemp()
    {
        if (tempList_CardInfo.Count != 0)
        {
            cardInfo_Origin.gameObject.SetActive(true);
            cardInfo_Origin.CastManyImageSync();
        }

        if (cardInfo_Origin != null && cardInfo_Origin.anim.isActiveAndEnabled)
        {
            cardInfo_Origin.anim.SetBool("IsFeedbackOn", false);
            cardInfo_Origin.isFirstNow = false;
        }
        isSelecting = false;
        tempIns_CardInfo = null;
        showingIndexList.Clear();
        DestroyTempOver(-1);
    }
}
