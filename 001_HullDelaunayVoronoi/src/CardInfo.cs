/*
 * Renders one Card onto a UI card view and keeps that view's effects, use pips, layout and
 * animation in step with the card's state. Sync is the main entry point. For a Game_Slot whose
 * slot is not the player's, it only registers the card's conditions with ConditionManager, turning
 * a player-passive card into a passive, and returns. Otherwise it picks the drag or tooltip mode
 * and scale for the CardInfoType, then fills texts, colours and sprites, lays out the line
 * checkers, registers conditions and schedules animation. Overlay effects are tracked by InsEffect
 * and RemoveEffect in two parallel lists. CastManyImageSync draws the use pips, and
 * MemoryButtonSync with MemoryButtonWork toggles overpay payment per line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// MonoBehaviour on each card view. It depends on the ConditionManager, CardManager, EffectManager,
/// GameSceneManager, SituationManager and TimeManager singletons being present whenever Sync runs.
/// </summary>
public class CardInfo : MonoBehaviour
{
    //for order animation
    public bool isFirstNow;
    public bool isNotTemp;

    public Card card;
    /// <summary>
    /// Set by Sync for each CardInfoType. DeckEdit_Inventory, DeckEdit_Slot and Situation are
    /// draggable, and Game_Slot is draggable only while a situation is open.
    /// </summary>
    public bool isDragAble;
    public bool isHelpAble;
    public bool isDownHelper;

    public int depth;
    /// <summary>
    /// Uniform x/y scale that Sync applies to sizeRect, the helper and the out-front effect folder:
    /// 0.5 for deck-edit types and 0.525 for the others.
    /// </summary>
    public float size;
    
    public Transform parent_Saved;
    public int transformIndex_Saved;
    public Animator anim;
    public RectTransform sizeRect;
    /// <summary>
    /// Scratch vector reused by Sync so that the same scale is written to several transforms.
    /// </summary>
    Vector3 sizeVec3;
    public RectTransform rect;


    public CardInfoType type;
    public CardInfoType type_From;
    public GameObject blankCard;
    public GameObject usedCard;
    public GameObject mobileBlock;
    public Image shadowImage;
    public GameObject leftBlock;
    public GameObject rightBlock;
    public GameObject upBlock;
    public CardHelper cardHelper;
    /// <summary>
    /// Owning slot. Sync reads slot.isPlayer and slot.cardType, so for Game_Slot and DeckEdit_Slot
    /// views it must be set before Sync runs.
    /// </summary>
    public Slot slot; //land
    /// <summary>
    /// Parallel to cardEffectList: index k of both lists refers to the same spawned effect.
    /// InsEffect keeps at most one entry per name.
    /// </summary>
    public List<CardEffectNameEnum> cardEffectNameList;
    public List<GameObject> cardEffectList;
    public GameObject effect_backFolder;
    public GameObject effect_frontFolder;
    public GameObject effect_outFrontFolder;
    /// <summary>
    /// Holds the most recent instance created by InsEffect; the list keeps the rest.
    /// </summary>
    public GameObject effectIns;

    public Image backgroundImage;
    public Text nameText;
    public Text castTimeText;    
    public Image mainImage;
    public TextMeshProUGUI effectText;
    public Text castManyText;
    public TextMeshProUGUI passiveTypeText;
    public TextMeshProUGUI stackManyText;

    public Image decoImage_Up;
    public Image decoImage_Down;

    public CardInfo_Checker checker_CastCondition;
    public TextMeshProUGUI castConditionText;   

    public Image castManyFrame;
    public Image castManyFrameBack;
    /// <summary>
    /// castManyImageList and castManyAnimList are indexed together by the pip loops, so both lists
    /// need the same length.
    /// </summary>
    public List<Image> castManyImageList;
    public List<Animator> castManyAnimList;
    /// <summary>
    /// One checker per non-blank card line. Sync positions and enables them in line order, and
    /// MemoryButtonSync indexes the memory lists with the same index.
    /// </summary>
    public List<CardInfo_Checker> checkerList;

    public List<GameObject> memoryButtonList;
    public List<TextMeshProUGUI> memoryTextList;
    public List<Animator> memoryAnimList;
    
    public List<GameObject> tooltipList;
    public List<TextMeshProUGUI> helperTextList_Title;
    public List<TextMeshProUGUI> helperTextList;

    public List<GameObject> tooltipList_Up;
    public List<GameObject> tooltipList_Down;
    public List<TextMeshProUGUI> helperTextList_UpTitle;
    public List<TextMeshProUGUI> helperTextList_Up;
    public List<TextMeshProUGUI> helperTextList_DownTitle;
    public List<TextMeshProUGUI> helperTextList_Down;

    public Color castManyColor_Waste;
    public Color castManyColor_Charge;
    public Color castManyColor_Fill;
    public Color castManyColor_Default;
    public Color castManyColor_Blank;

    public Color cardinfoCheckerColor_In;
    public Color cardinfoCheckerColor_Out;



    /// <summary>
    /// Layout counters, reset at the start of each Sync. totalLine is the sum of line sizes,
    /// nowLineIndex is the running line offset, and nowEffectIndex is the next free checker.
    /// </summary>
    int totalLine;
    int nowLineIndex;
    int nowEffectIndex;
    public enum CardInfoType {Game_Slot = 0, DeckEdit_Inventory = 1, Help = 2, DeckEdit_Slot = 3, CardPack = 4, Situation = 5 }


    public void Setting()
    {
        
    }




    public void Sync()
    {
        // The mobile block is switched on for every Game_Slot view before any early return,
        // including enemy cards.
        if(mobileBlock != null && type == CardInfoType.Game_Slot)
        {
            mobileBlock.SetActive(true);
        }
        //카드얻기
        if(card != null && type == CardInfoType.Game_Slot && !slot.isPlayer)
        {
            if(card.castCondition != null)
            {
                // Enemy cards register their cast condition and every non-null line condition,
                // keyed by owner side, even though nothing is drawn for them.
                ConditionManager.instance.AddCondition(card.castCondition, card.owner.isPlayer);
            }

            for(int i = 0; i< card.lineList.Count; i++)
            {
                for(int j = 0; j < card.lineList[i].conditionList.Count; j++)
                {
                    if (card.lineList[i].conditionList[j] == null)
                    {
                        continue;
                    }
                    ConditionManager.instance.AddCondition(card.lineList[i].conditionList[j], card.owner.isPlayer);
                }
            }

            // An enemy player-passive card found during battle is moved into its owner's passive
            // list, activated, and removed from the slot, which leaves this view empty.
            if(GameSceneManager.instance.isBattleNow && type == CardInfoType.Game_Slot && card.passiveType == Card.PassiveType.Player)
            {
                ConditionManager.instance.AddPassive(this.card, this);
                card.owner.cardList_PlayerPassive.Add(card);
                card.PassiveWork();
                slot.cardList.Remove(card);
                card = null;
            }

            return;
        }
        // A virtual player skips all visual work, so nothing below runs for simulated states.
        if(GameSceneManager.instance.player.isVirtual)
        {
            return;
        }


        //for order animation
        totalLine = 0;
        nowLineIndex = 0;
        nowEffectIndex = 0;

        // cardInfo_Origin is set only once: the first view synced through this helper stays the
        // origin, and later views only replace cardInfo_Now. The Help and availability logic below
        // read the origin's type and card.
        cardHelper.cardInfo_Now = this;
        if(cardHelper.cardInfo_Origin == null)
        {
            cardHelper.cardInfo_Origin = cardHelper.cardInfo_Now;
        }

        switch (type)
        {
            case CardInfoType.DeckEdit_Inventory:
                {
                    cardHelper.TypeTo(CardHelper.CardHelperType.DragAble);
                    isDragAble = true;
                    isHelpAble = true;
                    size = 0.5f;

                    break;
                }

            case CardInfoType.Help:
                {
                    isDragAble = false;
                    isHelpAble = true;
                    size = 0.525f;
                    cardHelper.TypeTo(CardHelper.CardHelperType.Tooltip);
                    leftBlock.SetActive(true);

                    // A Help view opened from another Help view also shows the upper block.
                    if (cardHelper.cardInfo_Origin.type == CardInfoType.Help)
                    {
                        upBlock.SetActive(true);
                    }

                    break;
                }

            case CardInfoType.Game_Slot:
                {
                    size = 0.525f;
                    // On the board, a card can be dragged only while a situation is active (for
                    // example, into a choice). Otherwise it only shows a tooltip.
                    if (SituationManager.instance != null && SituationManager.instance.nowSituation != null)
                    {
                        isDragAble = true;
                        isHelpAble = false;

                        cardHelper.TypeTo(CardHelper.CardHelperType.DragAble);
                    }
                    else
                    {
                        isDragAble = false;
                        isHelpAble = true;

                        cardHelper.TypeTo(CardHelper.CardHelperType.Tooltip);
                    }
                    break;
                }

            case CardInfoType.DeckEdit_Slot:
                {
                    isDragAble = true;
                    isHelpAble = false;
                    size = 0.5f;
                    cardHelper.TypeTo(CardHelper.CardHelperType.HalfDragAble);

                    if (card == null)
                    {
                        blankCard.SetActive(true);
                    }
                    else
                    {
                        blankCard.SetActive(false);
                    }

                    break;
                }

            case CardInfoType.CardPack:
                {
                    isDragAble = false;
                    isHelpAble = true;
                    size = 0.525f;
                    cardHelper.TypeTo(CardHelper.CardHelperType.Tooltip);

                    break;
                }

            case CardInfoType.Situation:
                {
                    isDragAble = true;
                    isHelpAble = false;
                    size = 0.525f;

                    cardHelper.TypeTo(CardHelper.CardHelperType.DragAble);


                    if (card == null)
                    {
                        blankCard.SetActive(true);
                    }
                    else
                    {
                        blankCard.SetActive(false);
                    }

                    break;
                }

            default:
                break;
        }
        // Scale is applied before the empty-card return, so blank slots keep the same size as
        // filled ones.
        sizeVec3.x = size;
        sizeVec3.y = size;
        sizeRect.localScale = sizeVec3;
        cardHelper.gameObject.transform.localScale = sizeVec3;
        effect_outFrontFolder.transform.localScale = sizeVec3;

        // Each checker is given a back-reference to this view. MemoryButtonWork and the checkers
        // rely on it.
        for(int i = 0; i < checkerList.Count; i++)
        {
            checkerList[i].cardInfo = this;
        }

        // With no card, only the story-lock overlay is handled: it is added to story slots in deck
        // edit and removed otherwise. The face and used marker are then hidden.
        if(card == null)
        {
            if(type == CardInfoType.DeckEdit_Slot)
            {
                if(slot.cardType == CardType.Story)
                {
                    InsEffect(effect_outFrontFolder, CardEffectNameEnum.CardEffect_12_CardStoryLock);
                }
                else
                {
                    RemoveEffect(CardEffectNameEnum.CardEffect_12_CardStoryLock);
                }
            }
            sizeRect.gameObject.SetActive(false);
            usedCard.SetActive(false);

            return;
        }
        else
        {
            // When the chain started from a Help view, the face and used marker are left as they
            // are instead of being forced on.
            if(cardHelper.cardInfo_Origin.type == CardInfoType.Help)
            {

            }
            else
            {
                sizeRect.gameObject.SetActive(true);
                usedCard.SetActive(card.isUsed);
            }

        }

        // A filled deck-edit slot never keeps the story-lock overlay from an earlier empty state.
        if (type == CardInfoType.DeckEdit_Slot)
        {
            RemoveEffect(CardEffectNameEnum.CardEffect_12_CardStoryLock);
        }

        nameText.text = card.nameString;

        // Tier -1 uses the basic name colour. Any other tier indexes tierColorList directly, so
        // tier must be within that list's range.
        if(card.tier == -1)
        {
            nameText.color = CardManager.instance.tierColor_Basic;
        }
        else
        {
            nameText.color = CardManager.instance.tierColorList[card.tier];
        }

        // Tier -1 cards and passive cards show no use count. Others show castMany_Pure clamped at
        // 0, so -2 displays as "0".
        if(card.tier == -1 || card.passiveType != Card.PassiveType.No)
        {
            castManyText.text = string.Empty;

        }
        else
        {
            castManyText.text = Mathf.Max(0, card.castMany_Pure).ToString();  
        }
        // castTime is stored in tenths. For example, 15 displays as "1.5", and negatives display
        // as "0".
        castTimeText.text = (Mathf.Max(0, card.castTime) / 10f).ToString();
        if(card.CheckTag(CardTag.Memory) || card.stack > 0)
        {
            stackManyText.gameObject.SetActive(true);
            stackManyText.text = "<sprite=23> " + card.stack.ToString();
        }
        else
        {
            stackManyText.gameObject.SetActive(false);
        }
        if (card.passiveType != Card.PassiveType.No)
        {
            passiveTypeText.gameObject.SetActive(true);
        }
        else
        {
            passiveTypeText.gameObject.SetActive(false);
        }


        castManyText.color = CardManager.instance.basicColor_CastMany;
        // The base cast time castTime_Pure is in seconds, so it is scaled by 10 and rounded before
        // the comparison. With castTime_Pure 2.0 (20) and castTime 15 the text gets positiveColor,
        // 20 gets the basic colour, and 25 gets negativeColor.
        if (card.castTime < Mathf.RoundToInt(card.castTime_Pure * 10))
        {
            castTimeText.color = CardManager.instance.positiveColor;
        }
        if (card.castTime == Mathf.RoundToInt(card.castTime_Pure * 10))
        {
            castTimeText.color = CardManager.instance.basicColor_CastTime;
        }
        if (card.castTime > Mathf.RoundToInt(card.castTime_Pure * 10))
        {
            castTimeText.color = CardManager.instance.negativeColor;
        }


        if(card.owner.strong_weak > 0)
        {
        }
        if (card.owner.strong_weak == 0)
        {
        }
        if (card.owner.strong_weak < 0)
        {
        }


        // Pips are redrawn before the background is chosen. CastManyImageSync has its own early
        // exit for virtual owners and for tier -1 or passive cards.
        CastManyImageSync();
        // Background index 0 is a normal tiered active card, 1 is a tier -1 active card, and 2 is
        // any passive card.
        if (card.passiveType == Card.PassiveType.No)
        {
            if (card.tier != -1)
            {
                backgroundImage.sprite = CardManager.instance.cardBackgroundList[0];
            }
            else
            {
                backgroundImage.sprite = CardManager.instance.cardBackgroundList[1];
            }
        }
        else
        {
            backgroundImage.sprite = CardManager.instance.cardBackgroundList[2];
        }


        effectText.text = card.GetEffectString();


        if (card.castCondition != null)
        {
            checker_CastCondition.gameObject.SetActive(true);
            // The cast-condition checker is shown only when a condition exists, and its label
            // comes from CardManager.Specialize on the condition name.
            castConditionText.text = CardManager.instance.Specialize(card.castCondition.conditionName, false); 
        }
        else
        {            
            checker_CastCondition.gameObject.SetActive(false);
        }
        



        if (card.mainSprite == null)
        {
            // Without its own sprite, the card falls back to a placeholder picked by its cardType
            // value.
            mainImage.sprite = CardManager.instance.tempSpriteList[((int)card.cardType)];
        }
        else
        {
            mainImage.sprite = card.mainSprite;
        }


        //인 캐스트 코드
        if (card.CheckCastAble())
        {
            // The condition-lock overlay is only ever added on board and deck-edit slot views, but
            // it is removed on any view whose card becomes castable.
            RemoveEffect(CardEffectNameEnum.CardEffect_1_CardConditionLock);
        }
        else
        {
            if (type == CardInfoType.Game_Slot || type == CardInfoType.DeckEdit_Slot)
            {
                InsEffect(effect_frontFolder, CardEffectNameEnum.CardEffect_1_CardConditionLock);
            }
        }

        // The Auto and Virus tag overlays go into the back folder. InsEffect ignores repeats, so
        // calling Sync again does not stack them.
        if (card.CheckTag(CardTag.Auto))
        {
            InsEffect(effect_backFolder, CardEffectNameEnum.CardEffect_8_AutoCastPassive);
        }
        else
        {
            RemoveEffect(CardEffectNameEnum.CardEffect_8_AutoCastPassive);
        }

        if (card.CheckTag(CardTag.Virus))
        {
            InsEffect(effect_backFolder, CardEffectNameEnum.CardEffect_9_VirusPassive);
        }
        else
        {
            RemoveEffect(CardEffectNameEnum.CardEffect_9_VirusPassive);
        }

        // totalLine must be summed before the layout loop, because each checker's offset depends
        // on the card's total line count.
        for (int i = 0; i < card.lineInfoList.Count; i++)
        {
            totalLine += card.lineInfoList[i].size;
        }

        for(int i = 0; i < checkerList.Count; i++)
        {
            checkerList[i].gameObject.SetActive(false);
        }

        // Blank lines take up space (nowLineIndex still advances) but get no checker. Checkers are
        // assigned in order, so checkerList needs at least as many entries as there are non-blank
        // lines.
        for (int i = 0; i < card.lineInfoList.Count; i++)
        {
            if(card.lineInfoList[i].lineType != Card.LineType.Blank)
            {
                checkerList[nowEffectIndex].gameObject.SetActive(true);
                checkerList[nowEffectIndex].index = nowEffectIndex;

                // y = -54 - 24*(6-totalLine) - 48*(line offset + (size-1)/2). Each line is 48
                // high, and every line short of six moves the block down 24. Example with
                // totalLine 4 and sizes [2,1,1]: the first line is at -54-48-24 = -126 with height
                // 96, the second at -54-48-96 = -198 with height 48.
                checkerList[nowEffectIndex].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -54 - (24 * (6 - totalLine)) - (48 * (nowLineIndex + ((card.lineInfoList[i].size - 1) / 2f))));
                checkerList[nowEffectIndex].GetComponent<RectTransform>().sizeDelta = new Vector2(414, 48 * card.lineInfoList[i].size);
                nowEffectIndex += 1;
            }
            nowLineIndex += card.lineInfoList[i].size;
        }

        // The top and bottom decorations depend on both card types.
        decoImage_Up.sprite = CardManager.instance.GetDecoSprite_Up(card.cardType, card.cardType2);
        decoImage_Down.sprite = CardManager.instance.GetDecoSprite_Down(card.cardType, card.cardType2);



        // A player-passive card reaching the board during battle is turned into a passive and
        // taken out of the slot. Returning here skips the availability effect, animation and
        // condition registration, because card is now null.
        if(GameSceneManager.instance.isBattleNow && type == CardInfoType.Game_Slot && card.passiveType == Card.PassiveType.Player)
        {
            ConditionManager.instance.AddPassive(this.card, this);
            card.owner.cardList_PlayerPassive.Add(card);
            card.PassiveWork();
            slot.cardList.Remove(card);
            card = null;
            return;
        }

        // AbleEffectSync runs only after the card's own overlays are in place, and it replaces any
        // earlier availability overlay.
        AbleEffectSync();


        // While slots are being worked, the order animation is not scheduled. Otherwise AnimSync
        // is invoked on a later frame instead of running immediately.
        if (!TimeManager.instance.isSlotWorkNow)
        {
            Invoke("AnimSync", 0);
        }

        // A Help view slides right only when the origin's helper has a non-zero targetVec3.
        if (type == CardInfoType.Help)
        {
            if (cardHelper.cardInfo_Origin.cardHelper.targetVec3 != Vector3.zero)
            {
                Invoke("ToRight", 0);
            }
        }


        // Player board cards register their cast condition and line conditions here, after
        // drawing. Enemy cards were handled earlier and returned.
        if (type == CardInfoType.Game_Slot)
        {
            if (card.castCondition != null)
            {
                ConditionManager.instance.AddCondition(card.castCondition, card.owner.isPlayer);
            }

            for (int i = 0; i < card.lineList.Count; i++)
            {
                for (int j = 0; j < card.lineList[i].conditionList.Count; j++)
                {
                    if (card.lineList[i].conditionList[j] == null)
                    {
                        continue;
                    }
                    ConditionManager.instance.AddCondition(card.lineList[i].conditionList[j], card.owner.isPlayer);
                }
            }
        }

        // Card-pack views play their entry animation on every sync.
        if(type== CardInfoType.CardPack)
        {
            anim.SetTrigger("first");
        }
    }


    public void ActiveMove()
    {
        anim.SetTrigger("activeMove");
    }

    public void BackMoveSecond()
    {
        anim.SetTrigger("backMoveSecond");
    }

    public void BackMoveThird()
    {
        anim.SetTrigger("backMoveThird");
    }

    public void BackMove()
    {
        anim.SetTrigger("backMove");
    }

    /// <summary>
    /// ToRight also runs ExhaustSync, so a Help view opened this way may remove its card.
    /// </summary>
    public void ToRight()
    {
        anim.SetTrigger("rightMove");
        ExhaustSync();
    }



    /// <summary>
    /// Because this runs through Invoke, the view may have been disabled or emptied before it
    /// fires, so each case is checked first.
    /// </summary>
    public void AnimSync()
    {
        if(this.gameObject == null)
        {
            return;
        }
        if (!this.gameObject.activeSelf)
        {
            return;
        }
        if(card == null)
        {
            return;
        }

        if (type == CardInfoType.Game_Slot)
        {
            // Rebind resets the animator so the order trigger starts from a clean state. Only
            // order positions 0 to 2 have a trigger, and later positions get none.
            anim.Rebind();
            switch (card.orderIndex)
            {
                case 0:
                    anim.SetTrigger("first");
                    break;
                case 1:
                    anim.SetTrigger("second");
                    break;
                case 2:
                    anim.SetTrigger("third");
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// For the cardIndex shown, this plays the exhaust effect on the current view's front folder,
    /// hides the face and used marker, and removes the card through Card.RemoveCard.
    /// </summary>
    public void ExhaustSync()
    {
        if(card.cardIndex == 400)
        {
            EffectManager.instance.InsCardEffectNotChild(cardHelper.cardInfo_Now.effect_frontFolder, CardEffectNameEnum.CardEffect_2_CardExhaust);
            sizeRect.gameObject.SetActive(false);
            usedCard.SetActive(false);
            card.RemoveCard();
        }

    }


    /// <summary>
    /// Adds an effect only if its name is not already listed, so repeated calls are idempotent. The
    /// new instance is placed last among its siblings so it renders above earlier effects in the
    /// folder.
    /// </summary>
    public void InsEffect(GameObject targetFolder, CardEffectNameEnum cardEffectName)
    {
        if(cardEffectNameList.Exists(effectName => effectName == cardEffectName))
        {
            return;
        }
        cardEffectNameList.Add(cardEffectName);
        effectIns = EffectManager.instance.InsCardEffectRet(targetFolder, cardEffectName);
        effectIns.transform.SetAsLastSibling();
        cardEffectList.Add(effectIns);            
    }


    /// <summary>
    /// The index is looked up in the name list before either list changes, so the destroyed object
    /// and the removed list entry match. Both lists must be kept in step for this to work.
    /// </summary>
    public void RemoveEffect(CardEffectNameEnum cardEffectName)
    {
        if (!cardEffectNameList.Exists(effectName => effectName == cardEffectName))
        {
            return;
        }
        Destroy(cardEffectList[cardEffectNameList.FindIndex(effectName => effectName == cardEffectName)]);
        cardEffectList.RemoveAt(cardEffectNameList.FindIndex(effectName => effectName == cardEffectName));
        cardEffectNameList.RemoveAll(effectName => effectName == cardEffectName);
    }

    /// <summary>
    /// Destroys every child of the back and front folders and then empties both tracking lists.
    /// </summary>
    public void ClearEffect()
    {
        EffectFolderClear(effect_backFolder);
        EffectFolderClear(effect_frontFolder);
        cardEffectList.Clear();
        cardEffectNameList.Clear();
    }

    public void EffectFolderClear(GameObject targetFolder)
    {
        // Destroy is deferred until the end of the frame, so the child indices stay valid while
        // this loop runs.
        for(int i = targetFolder.transform.childCount-1; i > -1; i--)
        {
            Destroy(targetFolder.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Plays the exhaust effect only for real, tiered player cards.
    /// </summary>
    public void ExhaustEffect()
    {
        if(card == null)
        {
            return;
        }
        if(card.owner.isVirtual || card.tier == -1)
        {
            return;
        }
        if(!card.owner.isPlayer)
        {
            return;
        }
        // For the first card in order, an untracked effect is spawned on the current view, or on
        // the first temporary view when one exists. Cards at later positions get a tracked,
        // de-duplicated overlay through InsEffect.
        if(card.orderIndex == 0)
        {
            if(cardHelper.tempList_CardInfo.Count == 0)
            {
                EffectManager.instance.InsCardEffectNotChild(cardHelper.cardInfo_Now.effect_frontFolder, CardEffectNameEnum.CardEffect_2_CardExhaust);
            }
            else
            {
                EffectManager.instance.InsCardEffectNotChild(cardHelper.tempList_CardInfo[0].effect_frontFolder, CardEffectNameEnum.CardEffect_2_CardExhaust);

            }
        }
        else
        {
            InsEffect(cardHelper.cardInfo_Now.effect_frontFolder, CardEffectNameEnum.CardEffect_2_CardExhaust);
        }
    }



    public void StopCastManyAnim()
    {
        for(int i = 0; i < castManyAnimList.Count; i++)
        {
            castManyAnimList[i].Rebind();
        }
    }

    /// <summary>
    /// Colours each pip from the card's base use count plus the owner's charge_waste. A positive
    /// charge_waste adds charge pips unless the IgnoreCharge tag is present, and a negative one
    /// marks that many filled pips as waste unless the IgnoreWaste tag is present.
    /// </summary>
    public void CastManyImageSync()
    {
        if (card.owner.isVirtual)
        {
            return;
        }
        // Cards without a use count hide every pip and make both frames transparent.
        if(card.tier == -1 || card.passiveType != Card.PassiveType.No)
        {
            for(int i = 0; i < castManyAnimList.Count; i++)
            {
                castManyImageList[i].gameObject.SetActive(false);
            }
            castManyFrame.color = new Color(0, 0, 0, 0);
            castManyFrameBack.color = new Color(0, 0, 0, 0);
            return;
        }


        for (int i = 0; i < castManyAnimList.Count; i++)
        {
            castManyImageList[i].gameObject.SetActive(true);
        }

        int tempCount_Many;
        if(card.CheckTag(CardTag.IgnoreCharge))
        {
            tempCount_Many = card.castMany_Pure;
        }
        else
        {
            // Only a positive charge_waste adds to the count, and only a negative one becomes
            // waste. For example, charge_waste -2 gives waste 2 and leaves the count unchanged.
            tempCount_Many = card.castMany_Pure + Mathf.Max(0, card.owner.charge_waste);
        }

        int tempCount_Waste;

        if (card.CheckTag(CardTag.IgnoreWaste))
        {
            tempCount_Waste = 0;
        }
        else
        {
            tempCount_Waste = Mathf.Abs(Mathf.Min(0, card.owner.charge_waste));
        }

        castManyFrameBack.color = Color.white;
        castManyFrame.color = Color.white;


        if (card.owner.charge_waste < 0 && !card.CheckTag(CardTag.IgnoreWaste))
        {
            castManyFrame.color = castManyColor_Waste;
        }
        // If charge_waste is positive and IgnoreWaste is set, charge takes the frame. The two
        // checks cannot both pass, since charge_waste cannot be both signs at once.
        if (card.owner.charge_waste > 0 && !card.CheckTag(CardTag.IgnoreCharge))
        {
            castManyFrame.color = castManyColor_Charge;
        }

        // tempCount_Many drops by one on every pip, so it reaches exactly 0 on the last filled
        // pip, which blinks. Example: castMany_Pure 2 with charge_waste 1 fills pips 0 to 2, and
        // pip 2 is charge-coloured and blinking. Pips 3 and up are blank.
        for (int i = 0; i < castManyImageList.Count; i++)
        {
            if (tempCount_Many > 0)
            {
                castManyImageList[i].color = castManyColor_Fill;
                castManyAnimList[i].SetTrigger("usageCountBlockOn");
            }
            else
            {
                castManyImageList[i].color = castManyColor_Blank;
            }
            tempCount_Many -= 1;
            if (tempCount_Many == 0)
            {
                castManyImageList[i].color = castManyColor_Fill;

                if (card.owner.charge_waste > 0 && !card.CheckTag(CardTag.IgnoreCharge))
                {
                    castManyImageList[i].color = castManyColor_Charge;
                }
                if (card.owner.charge_waste < 0 && !card.CheckTag(CardTag.IgnoreWaste))
                {
                    castManyImageList[i].color = castManyColor_Waste;
                }
                castManyAnimList[i].ResetTrigger("usageCountBlockOn");
                castManyAnimList[i].SetTrigger("usageCountBlockBlink");
            }
        }

        // Waste is counted from the highest pip downward, skipping blank pips. Example:
        // castMany_Pure 3 with charge_waste -2 turns filled pips 2 and 1 to the waste colour and
        // sets them blinking.
        for (int i = castManyImageList.Count-1; i > -1; i--)
        {
            if (tempCount_Waste > 0)
            {
                // Pips coloured Fill, or the last filled pip already coloured Waste above, are
                // counted against waste. The equality works because every filled pip was assigned
                // one of these colours exactly in the loop above.
                if (castManyImageList[i].color == castManyColor_Fill || castManyImageList[i].color == castManyColor_Waste)
                {
                    if (card.owner.charge_waste < 0 && !card.CheckTag(CardTag.IgnoreWaste))
                    {
                        castManyImageList[i].color = castManyColor_Waste;
                        castManyAnimList[i].ResetTrigger("usageCountBlockOn");
                        castManyAnimList[i].SetTrigger("usageCountBlockBlink");

                    }
                    tempCount_Waste -= 1;
                }
            }

        }
    }



    /// <summary>
    /// Only lines whose card carries the Overpay tag can show a memory button. Lines with a main
    /// card, or with a sub-card that is already paid, are skipped, which leaves the button as it
    /// was so a paid line can still be toggled back.
    /// </summary>
    public void MemoryButtonSync()
    {
        for (int i = 0; i < checkerList.Count; i++)
        {
            // checkerList may be longer than lineList, so indices with no line are skipped.
            if(card.lineList.Count <= i)
            {
                continue;
            }

            if(card.lineList[i].card == null || !card.lineList[i].card.CheckTag(CardTag.Overpay))
            {
                memoryButtonList[i].gameObject.SetActive(false);
            }
            else
            {
                if(card.lineList[i].card != null && !card.lineList[i].card.isSub)
                {
                    continue;
                }

                if(card.lineList[i].card.selectInfo.isPaid)
                {
                    continue;
                }

                memoryTextList[i].text = (i+1).ToString();

                if (card.lineList[i].card.CheckPayAble())
                {
                    memoryButtonList[i].gameObject.SetActive(true);
                }
                else
                {
                    memoryButtonList[i].gameObject.SetActive(false);
                }
            }
        }

        // The stack count is refreshed here because MemoryButtonWork changes the main card's
        // stack.
        stackManyText.text = "<sprite=23> " + card.stack.ToString();
    }

    /// <summary>
    /// Toggles payment for one overpay line. For PayStack cards, paying takes overpayAmount from
    /// the main card's stack only when CheckPayAble allows it, and unpaying returns it. For
    /// example, stack 5 and overpay 2 go to 3 when paid and back to 5 when unpaid.
    /// </summary>
    public void MemoryButtonWork(int index)
    {
        memoryAnimList[index].SetTrigger("Pressed");
        if(card.lineList[index].card.selectInfo.isPaid)
        {
            if(card.lineList[index].card.CheckTag(CardTag.PayStack))
            {
                card.mainCard.stack += card.lineList[index].card.overpayAmount;
                card.lineList[index].card.selectInfo.isPaid = false;
            }
            else
            {
                card.lineList[index].card.selectInfo.isPaid = false;
            }
        }
        else
        {
            if (card.lineList[index].card.CheckTag(CardTag.PayStack))
            {
                if(card.lineList[index].card.CheckPayAble())
                {
                    card.mainCard.stack -= card.lineList[index].card.overpayAmount;
                    card.lineList[index].card.selectInfo.isPaid = true;
                }
            }
            else
            {
                card.lineList[index].card.selectInfo.isPaid = true;
            }
        }
        // Resyncing updates the buttons and the stack text to match the new paid state.
        MemoryButtonSync();
    }

    /// <summary>
    /// Every availability overlay is removed first, so at most one shows after a sync, and none
    /// shows when no SituationManager exists.
    /// </summary>
    void AbleEffectSync()
    {
        RemoveEffect(CardEffectNameEnum.CardEffect_0_CardAvailable);
        RemoveEffect(CardEffectNameEnum.CardEffect_14_CardAvailableTier1);
        RemoveEffect(CardEffectNameEnum.CardEffect_15_CardAvailableTier2);
        RemoveEffect(CardEffectNameEnum.CardEffect_16_CardAvailableTier3);
        RemoveEffect(CardEffectNameEnum.CardEffect_17_CardAvailableTier4);
        if (SituationManager.instance == null)
        {
            return;
        }
        if (SituationManager.instance.nowSituation == null)
        {
            // Outside a situation, the glow appears only during battle on the owner's turn, for a
            // player-castable, unused card that is first in order. The first-in-order check uses
            // the origin view's card.
            if (GameSceneManager.instance.isBattleNow)
            {
                if(card.owner.isTurn)
                {
                    if (cardHelper.cardInfo_Origin.type == CardInfoType.Game_Slot)
                    {
                        if (cardHelper.cardInfo_Origin.card.orderIndex == 0)
                        {
                            if (card.owner.isPlayer)
                            {
                                if (card.CheckCastAble())
                                {
                                    if (!cardHelper.cardInfo_Origin.card.isUsed)
                                    {
                                        InsEffect(effect_backFolder, CardEffectNameEnum.CardEffect_0_CardAvailable);
                                    }
                                }
                            }
                        }
                    }
                }


            }
        }
        else
        {
            // In a situation, a tiered card takes the overlay of the first choice that accepts it
            // and names an effect. Later matching choices are ignored.
            if (card.tier != -1)
            {
                for(int i = 0; i < SituationManager.instance.nowSituation.choiceList.Count; i++)
                {
                    if(SituationManager.instance.nowSituation.choiceList[i].CheckAble(card))
                    {
                        if(SituationManager.instance.nowSituation.choiceList[i].cardEffect != CardEffectNameEnum.Null)
                        {
                            InsEffect(effect_backFolder, SituationManager.instance.nowSituation.choiceList[i].cardEffect);
                            break;
                        }
                    }
                }
            }
        }


    }

    /// <summary>
    /// Returns the card's index in its slot list, or this view's index when the slot is empty, and
    /// otherwise the inventory index in deck edit. FindIndex gives -1 when there is no match, and 0
    /// is returned when neither a slot nor deck edit applies.
    /// </summary>
    public int GetOrderIndex()
    {
        if(slot != null)
        {
            if(card != null)
            {
                return slot.cardList.FindIndex(listCard => listCard == card);
            }
            else
            {                
                return slot.cardInfoList.FindIndex(cardInfo => cardInfo == this);
            }
        }
        else if(GameSceneManager.instance.deckEdit != null)
        {
            return GameSceneManager.instance.deckEdit.cardList_Inventory.FindIndex(listCard => listCard == card);
        }
        return 0;
    }


}
