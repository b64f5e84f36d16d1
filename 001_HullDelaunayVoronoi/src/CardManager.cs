/*
 * Holds the active card data sheet and answers lookups on its rows. It also decides which cards
 * may be offered or drawn, formats effect text with rich-text colours and icons, and picks
 * decoration sprites and slot rules. One instance is kept in the static instance field and
 * survives scene loads. Setting chooses the sheet from the Short or Long list by SaveLoadManager's
 * language and isLong, and resets the pool, trash and change lists. The lookups then index
 * cardSheet_Original.dataArray by card index and return -1, empty or Null for packs other than
 * Original. Save and Load walk the card pool and both sides' slot cards, and Load first restores
 * the trash list through BackToOrigin.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;

public class CardManager : MonoBehaviour
{
    #region Card Sheet
    public CardSheet_Original cardSheet_Original;

    /// <summary>
    /// Alternative sheets indexed by the integer value of SaveLoadManager.language; Setting picks
    /// from the Long list when isLong is set, else from the Short list. GetEffect_English always
    /// reads element 0 of the Short list.
    /// </summary>
    public List<CardSheet_Original> cardSheetList_Original_Short;
    public List<CardSheet_Original> cardSheetList_Original_Long;

    [Serializable]
    public struct SpecialColor
    {
        public string specialString;
        public string toIcon;
        public Color color;
    }

    /// <summary>
    /// Entries Specialize looks for in text; an empty toIcon means the match is coloured, otherwise
    /// it is replaced by toIcon.
    /// </summary>
    public List<SpecialColor> specialList;


    public char[] seperatorArray;
    public string[] splitArray;

    /// <summary>
    /// Filled by MakeIndexList: position i holds the card index parsed from the name of
    /// Card_OriginalNameEnum value i, with -1 at position 0. IndexToName depends on this alignment.
    /// </summary>
    public List<int> cardIndexList;
    #endregion Card Sheet

    #region Decos

    public List<Sprite> cardBackgroundList; // NoColor, Up, Down

    public List<Color> tierColorList;

    public Color tierColor_Basic;

    public int targetTier;
    public CardType targetType;
    /// <summary>
    /// Scratch list, cleared and refilled by GetRandomIndex and GetRandomTargetCardIndex on each
    /// call.
    /// </summary>
    public List<int> targetIndexList;

    public Color positiveColor;
    public Color basicColor_CastTime;
    public Color basicColor_CastMany;
    public Color negativeColor;

    public List<Sprite> decoSpriteList_Up;
    public List<Sprite> decoSpriteList_Down;

    public List<Color> signatureColorList;
    public List<Sprite> signatureSpriteList;

    public List<Color> backColorList;

    public List<Sprite> decoSpriteList_UpMix;
    public List<Sprite> decoSpriteList_DownMix;

    public List<Sprite> tempSpriteList;
    public List<Sprite> tempWaitPicList;

    public Color tempColor;

    #endregion Decos

    #region Works

    // card Load Work

    public List<Card> cardList_Pool;
    public GameObject cardPoolFolder;

    /// <summary>
    /// Cards that the next BackToOrigin call restores one by one and then drops from the list;
    /// Setting also empties it.
    /// </summary>
    public List<Card> trashList;
    /// <summary>
    /// Card swaps that AIBack passes back to ChangeCard, newest first, before emptying the list.
    /// </summary>
    public List<ChangeInfo> changeInfoList;

    #endregion Works

    #region Initializing

    public static CardManager instance;

    /// <summary>
    /// The first instance becomes the shared instance; a later one destroys its own GameObject.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }

        MakeIndexList();

        DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		
	}

    #endregion Initializing

    #region Main Work

    /// <summary>
    /// Order: every pooled card, then the card_Basic of each player slot, then of each enemy slot;
    /// slots with no card_Basic are skipped.
    /// </summary>
    public void Save()
    {
        for (int i = 0; i < cardList_Pool.Count; i++)
        {
            cardList_Pool[i].Save();
        }
        for (int i = 0; i < GameSceneManager.instance.slotList.Count; i++)
        {
            if (GameSceneManager.instance.slotList[i].card_Basic != null)
            {
                GameSceneManager.instance.slotList[i].card_Basic.SaveAll();
            }
        }
        for (int i = 0; i < GameSceneManager.instance.slotList_Enemy.Count; i++)
        {
            if (GameSceneManager.instance.slotList_Enemy[i].card_Basic != null)
            {
                GameSceneManager.instance.slotList_Enemy[i].card_Basic.SaveAll();
            }
        }
    }

    public void Load()
    {
        // Trash cards are restored before any saved state is loaded onto the pool and slot cards.
        BackToOrigin();

        for (int i = 0; i < cardList_Pool.Count; i++)
        {
            cardList_Pool[i].Load();
        }
        for (int i = 0; i < GameSceneManager.instance.slotList.Count; i++)
        {
            if (GameSceneManager.instance.slotList[i].card_Basic != null)
            {
                GameSceneManager.instance.slotList[i].card_Basic.LoadAll();
            }
        }
        for (int i = 0; i < GameSceneManager.instance.slotList_Enemy.Count; i++)
        {
            if (GameSceneManager.instance.slotList_Enemy[i].card_Basic != null)
            {
                GameSceneManager.instance.slotList_Enemy[i].card_Basic.LoadAll();
            }
        }
    }

    #endregion Main Work

    public void BackToOrigin() // 씬이 다시 시작되면 이거 해줘야함
    {
        for (int i = 0; i < cardList_Pool.Count; i++)
        {
        }

        // Each trashed card's BackToOrigin receives that same card, and the list is emptied
        // afterwards.
        for (int i = 0; i < trashList.Count; i++)
        {
            trashList[i].BackToOrigin(trashList[i]);
        }
        trashList.Clear();
    }

    public void AIBack()
    {
        // Walks from the newest entry to the oldest, passing -1 with each pair to ChangeCard on
        // the toCard's owner. The list is then emptied so the same pairs are not passed again.
        for (int i = changeInfoList.Count - 1; i > -1; i--)
        {
            changeInfoList[i].toCard.owner.ChangeCard(-1, changeInfoList[i].fromCard, changeInfoList[i].toCard);
        }
        changeInfoList.Clear();
    }

    public void SetLongTo(bool toTrue)
    {
        SaveLoadManager.instance.isLong = toTrue;
        Setting();
    }

    public void Setting()
    {
        // The language enum value is used as a list position, so a value at or past the list
        // length throws.
        if (SaveLoadManager.instance.isLong)
        {
            cardSheet_Original = cardSheetList_Original_Long[(int)SaveLoadManager.instance.language];
        }
        else
        {
            cardSheet_Original = cardSheetList_Original_Short[(int)SaveLoadManager.instance.language];
        }

        // The lists are emptied and the old folder destroyed, and a fresh CardPoolFolder is
        // created under this manager, which DontDestroyOnLoad keeps across scenes.
        trashList.Clear();
        changeInfoList.Clear();
        cardList_Pool.Clear();
        Destroy(cardPoolFolder);
        cardPoolFolder = new GameObject("CardPoolFolder");
        cardPoolFolder.transform.SetParent(gameObject.transform);
    }

    #region Rules

    public CardData GetTierChangeCardData(CardData cardData, int tierChange)
    {
        CardData tempData = new CardData();

        // The target tier is clamped to 0..3: tier 2 with tierChange +3 gives 5, clamped to 3;
        // tier 1 with -2 gives -1, clamped to 0.
        int targetTier = cardSheet_Original.dataArray[cardData.cardIndex].Tier + tierChange;

        if (targetTier > 3)
        {
            targetTier = 3;
        }

        if (targetTier < 0)
        {
            targetTier = 0;
        }

        tempData.cardPackType = cardData.cardPackType;
        tempData.cardIndex = cardData.cardIndex;
        // The card type is read from the starting row, not from the row found below.
        tempData.cardType = instance.GetCardType(cardData.cardPackType, cardData.cardIndex);

        switch (cardData.cardPackType)
        {
            case CardPackType.Original:
                // Picks the first row with the same Cardname at the target tier; if none exists,
                // cardIndex stays the starting index.
                for (int i = 0; i < cardSheet_Original.dataArray.Length; i++)
                {
                    if (cardSheet_Original.dataArray[i].Cardname == cardSheet_Original.dataArray[cardData.cardIndex].Cardname
                        && cardSheet_Original.dataArray[i].Tier == targetTier)
                    {
                        tempData.cardIndex = i;
                        break;
                    }
                }
                break;
            default:

                break;
        }

        return tempData;
    }

    #region Target

    public int GetRandomIndex(CardPackType cardPackType)
    {
        targetIndexList.Clear();
        switch (cardPackType)
        {
            case CardPackType.Original:
                for (int i = 0; i < cardSheet_Original.dataArray.Length; i++)
                {
                    // Rows must pass CheckAble and not be of Sub concept; the row's Index field is
                    // stored, not the loop position.
                    if (!CheckAble(i))
                    {
                        continue;
                    }
                    if (cardSheet_Original.dataArray[i].CONCEPTTYPE == ConceptType.Sub)
                    {
                        continue;
                    }
                    targetIndexList.Add(cardSheet_Original.dataArray[i].Index);
                }
                break;
        }

        // Random.Range with ints excludes the upper bound, so each collected index is equally
        // likely; an empty list makes the indexing throw.
        return targetIndexList[UnityEngine.Random.Range(0, targetIndexList.Count)];
    }

    public int GetRandomTargetCardIndex(CardPackType cardPackType, CardType cardType, int tier, bool isDuelColorAble, bool isPlayer)
    {
        targetIndexList.Clear();
        switch (cardPackType)
        {
            case CardPackType.Original:
                for (int i = 0; i < cardSheet_Original.dataArray.Length; i++)
                {
                    // The player is limited by CheckAble's unlock and type rules; otherwise only
                    // type C rows are excluded here.
                    if (isPlayer)
                    {
                        if (!CheckAble(i))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (cardSheet_Original.dataArray[i].CARDTYPE == CardType.C)
                        {
                            continue;
                        }
                    }

                    if (cardSheet_Original.dataArray[i].CONCEPTTYPE == ConceptType.Sub)
                    {
                        continue;
                    }

                    // A non-empty Cardtype2 marks a two-colour card, dropped unless
                    // isDuelColorAble is set.
                    if (!isDuelColorAble)
                    {
                        if (!string.IsNullOrEmpty(cardSheet_Original.dataArray[i].Cardtype2))
                        {
                            continue;
                        }
                    }

                    if (cardSheet_Original.dataArray[i].CARDTYPE == cardType && cardSheet_Original.dataArray[i].Tier == tier)
                    {
                        targetIndexList.Add(cardSheet_Original.dataArray[i].Index);
                    }
                }
                break;
        }

        // When no row matches, card index 11 is returned instead of failing.
        if (targetIndexList.Count == 0)
        {
            return 11;
        }
        
        return targetIndexList[UnityEngine.Random.Range(0, targetIndexList.Count)];
    }

    /// <summary>
    /// Returns false as soon as one rule rejects the row. First come the type filters from
    /// ableCardTypeList when that list is non-empty. Then each locked feature (change, slot select,
    /// overpay, memory, two-colour, A3, D3, colourless) excludes its cards. An empty
    /// ableCardTypeList applies no type filter.
    /// </summary>
    public bool CheckAble(int index)
    {
        if (SaveLoadManager.instance.ableCardTypeList.Count != 0)
        {
            if (!SaveLoadManager.instance.ableCardTypeList.Exists(a => a == cardSheet_Original.dataArray[index].CARDTYPE))
            {
                return false;
            }
        }
        if (SaveLoadManager.instance.ableCardTypeList.Count != 0)
        {
            // The row's second type, as GetCardType2 returns it, must also be in the list.
            if (!SaveLoadManager.instance.ableCardTypeList.Exists(a => a == GetCardType2(CardPackType.Original, index)))
            {
                return false;
            }
        }
        if (!SaveLoadManager.instance.unlock_changeCard)
        {
            if (cardSheet_Original.dataArray[index].CONCEPTTYPE == ConceptType.Change)
            {
                return false;
            }
        }
        if (!SaveLoadManager.instance.unlock_slotSelect)
        {
            if (cardSheet_Original.dataArray[index].CONCEPTTYPE == ConceptType.SlotSelect)
            {
                return false;
            }
        }
        if (!SaveLoadManager.instance.unlock_overpay)
        {
            if (cardSheet_Original.dataArray[index].CONCEPTTYPE == ConceptType.Overpay)
            {
                return false;
            }
        }
        if (!SaveLoadManager.instance.unlock_memory)
        {
            if (cardSheet_Original.dataArray[index].CONCEPTTYPE == ConceptType.Memory)
            {
                return false;
            }
        }
        if (!SaveLoadManager.instance.unlock_duelColor)
        {
            if (!string.IsNullOrEmpty(cardSheet_Original.dataArray[index].Cardtype2))
            {
                return false;
            }
        }
        if (!SaveLoadManager.instance.unlock_A3)
        {
            // A3 is excluded whether it is the first type or the second, the second compared as
            // the string "A3"; the D3 rule below works the same way.
            if (cardSheet_Original.dataArray[index].CARDTYPE == CardType.A3 || cardSheet_Original.dataArray[index].Cardtype2 == "A3")
            {
                return false;
            }
        }
        if (!SaveLoadManager.instance.unlock_D3)
        {
            if (cardSheet_Original.dataArray[index].CARDTYPE == CardType.D3 || cardSheet_Original.dataArray[index].Cardtype2 == "D3")
            {
                return false;
            }
        }
        if (!SaveLoadManager.instance.unlock_colorless)
        {
            if (cardSheet_Original.dataArray[index].CARDTYPE == CardType.C)
            {
                return false;
            }
        }

        return true;
    }

    public int GetAbleCardMany()
    {
        int count = 0;
        // Counts the rows passing CheckAble under the current unlocks and filters.
        for (int i = 0; i<cardSheet_Original.dataArray.Length; i ++)
        {
            if (CheckAble(i))
            {
                count++;
            }
        }
        return count;
    }

    #endregion Target

    public void MakeIndexList()
    {
        // Position 0 gets -1 so list positions line up with enum values from 1 upward.
        cardIndexList.Add(-1);
        for (int i = 1; i < Enum.GetValues(typeof(Card_OriginalNameEnum)).Length; i++)
        {
            // Each enum value's name is split on seperatorArray and part 2 is parsed; a name
            // splitting into Card, Original, 12, T1, X adds 12. Casting i to the enum requires
            // values that run 1, 2, 3 and so on without gaps.
            splitArray = ((Card_OriginalNameEnum)i).ToString().Split(seperatorArray);
            cardIndexList.Add(int.Parse(splitArray[2]));
        }
    }

    public string IndexToName(CardPackType cardpackType, int index)
    {
        switch (cardpackType)
        {
            case CardPackType.Original:
                // The position of index in cardIndexList is cast back to the enum; an index not in
                // the list gives position -1, whose enum ToString is "-1".
                return ((Card_OriginalNameEnum)cardIndexList.FindIndex(a => a == index)).ToString();
        }
        return string.Empty;
    }

    public string Specialize(string text, bool isIconHalfAlpha = false)
    {
        for (int i = 0; i < specialList.Count; i++)
        {
            // Entries run in list order, each on the text as earlier entries left it.
            if (text.Contains(specialList[i].specialString))
            {
                if (specialList[i].toIcon == string.Empty)
                {
                    if (isIconHalfAlpha)
                    {
                        // With half alpha, colour alpha 0.5 becomes 80 in ToHtmlStringRGBA (0.5 ×
                        // 255 rounds to 128). The trailing <alpha=#80> then keeps the text after
                        // the keyword at that alpha too.
                        tempColor = specialList[i].color;
                        tempColor.a = 0.5f;
                        text = text.Replace(specialList[i].specialString, "<color=#" + ColorUtility.ToHtmlStringRGBA(tempColor) + ">" + specialList[i].specialString + "</color>" + "<alpha=#80>");
                    }
                    else
                    {
                        text = text.Replace(specialList[i].specialString, "<color=#" + ColorUtility.ToHtmlStringRGBA(specialList[i].color) + ">" + specialList[i].specialString + "</color>");
                    }
                }
                else
                {
                    if (isIconHalfAlpha)
                    {
                        // Every > in the icon tag gets a white half-alpha color attribute inserted
                        // before it.
                        text = text.Replace(specialList[i].specialString, specialList[i].toIcon.Replace(">", ", color=#FFFFFF80>"));
                    }
                    else
                    {
                        text = text.Replace(specialList[i].specialString, specialList[i].toIcon);
                    }
                }
            }
        }
        return text;
    }

    /// <summary>
    /// These getters read one column of the active sheet, with cardIndex as a dataArray position; a
    /// pack other than Original gives the fallback value.
    /// </summary>
    public string GetName(CardPackType cardPackType, int cardIndex)
    {
        switch (cardPackType)
        {
            case CardPackType.Original:
                return cardSheet_Original.dataArray[cardIndex].Cardname;
        }
        return string.Empty;
    }

    public int GetTier(CardPackType cardPackType, int cardIndex)
    {
        switch (cardPackType)
        {
            case CardPackType.Original:
                return cardSheet_Original.dataArray[cardIndex].Tier;
        }
        return -1;
    }

    public float GetCastTime(CardPackType cardPackType, int cardIndex)
    {
        switch (cardPackType)
        {
            case CardPackType.Original:
                return cardSheet_Original.dataArray[cardIndex].Casttime;
        }
        return -1;
    }

    public int GetStack(CardPackType cardPackType, int cardIndex)
    {
        switch (cardPackType)
        {
            case CardPackType.Original:
                return cardSheet_Original.dataArray[cardIndex].Stackmany;
        }
        return -1;
    }

    public int GetCastMany(CardPackType cardPackType, int cardIndex)
    {
        switch (cardPackType)
        {
            case CardPackType.Original:
                return cardSheet_Original.dataArray[cardIndex].Castmany;
        }
        return -1;
    }

    public CardType GetCardType(CardPackType cardPackType, int cardIndex)
    {
        switch (cardPackType)
        {
            case CardPackType.Original:
                return cardSheet_Original.dataArray[cardIndex].CARDTYPE;
        }
        return CardType.Null;
    }

    public CardType GetCardType2(CardPackType cardPackType, int cardIndex)
    {
        switch (cardPackType)
        {
            case CardPackType.Original:
                if (!string.IsNullOrEmpty(cardSheet_Original.dataArray[cardIndex].Cardtype2))
                {
                    // The text is parsed as a CardType member name; text naming no member makes
                    // Enum.Parse throw.
                    return (CardType)Enum.Parse(typeof(CardType), cardSheet_Original.dataArray[cardIndex].Cardtype2);
                }
                break;
        }
        return CardType.Null;
    }

    public string GetCastCondition(CardPackType cardPackType, int cardIndex)
    {
        switch (cardPackType)
        {
            case CardPackType.Original:
                // Spaces are removed, so "A + B" becomes "A+B".
                return cardSheet_Original.dataArray[cardIndex].Castcondition.Replace(" ", string.Empty);
        }
        return string.Empty;
    }

    /// <summary>
    /// amountIndex 0 to 4 maps to Amount1 to Amount5; any other value returns -1, as a pack other
    /// than Original does.
    /// </summary>
    public int GetAmount(CardPackType cardPackType, int cardIndex, int amountIndex)
    {
        switch (cardPackType)
        {
            case CardPackType.Original:
                switch (amountIndex)
                {
                    case 0:
                        return cardSheet_Original.dataArray[cardIndex].Amount1;
                    case 1:
                        return cardSheet_Original.dataArray[cardIndex].Amount2;
                    case 2:
                        return cardSheet_Original.dataArray[cardIndex].Amount3;
                    case 3:
                        return cardSheet_Original.dataArray[cardIndex].Amount4;
                    case 4:
                        return cardSheet_Original.dataArray[cardIndex].Amount5;
                }
                break;
        }
        return -1;
    }

    /// <summary>
    /// Reads element 0 of the Short list whatever the language or isLong; effectIndex 0 to 4 maps
    /// to Effect1 to Effect5.
    /// </summary>
    public string GetEffect_English(CardPackType cardPackType, int cardIndex, int effectIndex)
    {
        switch (cardPackType)
        {
            case CardPackType.Original:
                switch (effectIndex)
                {
                    case 0:
                        return cardSheetList_Original_Short[0].dataArray[cardIndex].Effect1;
                    case 1:
                        return cardSheetList_Original_Short[0].dataArray[cardIndex].Effect2;
                    case 2:
                        return cardSheetList_Original_Short[0].dataArray[cardIndex].Effect3;
                    case 3:
                        return cardSheetList_Original_Short[0].dataArray[cardIndex].Effect4;
                    case 4:
                        return cardSheetList_Original_Short[0].dataArray[cardIndex].Effect5;
                }
                break;
        }
        return string.Empty;
    }

    public string GetEffect(CardPackType cardPackType, int cardIndex, int effectIndex)
    {
        switch (cardPackType)
        {
            case CardPackType.Original:
                switch (effectIndex)
                {
                    case 0:
                        return cardSheet_Original.dataArray[cardIndex].Effect1;
                    case 1:
                        return cardSheet_Original.dataArray[cardIndex].Effect2;
                    case 2:
                        return cardSheet_Original.dataArray[cardIndex].Effect3;
                    case 3:
                        return cardSheet_Original.dataArray[cardIndex].Effect4;
                    case 4:
                        return cardSheet_Original.dataArray[cardIndex].Effect5;
                }
                break;
        }
        return string.Empty;
    }

    public string[] GetConditionArray(CardPackType cardPackType, int cardIndex, int conditionIndex)
    {
		switch (cardPackType)
		{
            case CardPackType.Original:
                switch (conditionIndex)
                {
                    case 0:
                        return cardSheet_Original.dataArray[cardIndex].Condition1;
                    case 1:
                        return cardSheet_Original.dataArray[cardIndex].Condition2;
                    case 2:
                        return cardSheet_Original.dataArray[cardIndex].Condition3;
                    case 3:
                        return cardSheet_Original.dataArray[cardIndex].Condition4;
                    case 4:
                        return cardSheet_Original.dataArray[cardIndex].Condition5;
                }
                break;
        }
        // Null, not an empty array, for a conditionIndex outside 0 to 4 or for a pack other than
        // Original.
        return null;
	}

    public Sprite GetDecoSprite_Up(CardType cardType1, CardType cardType2 = CardType.Null)
    {
        if (cardType2 == CardType.Null)
        {
            // Single-type lists are indexed by the type's value minus one.
            return decoSpriteList_Up[(int)cardType1 - 1];
        }
        else
        {
            // Mix lists hold six entries per first type: types with values 2 and 3 give (2-1)*6 +
            // (3-1) = 8.
            return decoSpriteList_UpMix[((int)cardType1 - 1) * 6 + ((int)cardType2 - 1)];
        }
    }

    public Sprite GetDecoSprite_Down(CardType cardType1, CardType cardType2 = CardType.Null)
    {
        if (cardType2 == CardType.Null)
        {
            return decoSpriteList_Down[(int)cardType1 - 1];
        }
        else
        {
            return decoSpriteList_DownMix[((int)cardType1 - 1) * 6 + ((int)cardType2 - 1)];
        }
    }

    /// <summary>
    /// Returns whether card may go in a slot of SlotType, showing a deck-edit warning when it may
    /// not.
    /// </summary>
    public bool CheckSlotAble(CardType SlotType, Card card)
    {
        if (card.cardType2 == CardType.Null)
        {
            if (SlotType == card.cardType)
            {
                return true;
            }
            else
            {
                // A Null slot type gives the slot-open warning; any other mismatch gives the slot
                // error.
                if (SlotType == CardType.Null)
                {
                    GameSceneManager.instance.deckEdit.Warning_SlotOpen();
                }
                else
                {
                    GameSceneManager.instance.deckEdit.Warning_SlotError();
                }
                return false;
            }
        }
        else
        {
            if (SlotType == card.cardType || SlotType == card.cardType2)
            {
                // A two-colour card also needs its owner's side to have a slot of each of its two
                // types; otherwise the two-colour warning shows.
                if (GameSceneManager.instance.GetSlotExist(card.owner.isPlayer, card.cardType) && GameSceneManager.instance.GetSlotExist(card.owner.isPlayer, card.cardType2))
                {
                    return true;
                }
                else
                {
                    GameSceneManager.instance.deckEdit.Warning_DuelColor();
                    return false;
                }
            }
            else
            {
                GameSceneManager.instance.deckEdit.Warning_SlotError();
                return false;
            }
        }
    }

    #endregion
}

/// <summary>
/// Pair of cards recorded for a swap; AIBack passes both to ChangeCard on toCard's owner.
/// </summary>
[Serializable] public class ChangeInfo
{
    public Card fromCard;
    public Card toCard;

    public ChangeInfo(Card _fromCard, Card _toCard)
    {
        fromCard = _fromCard;
        toCard = _toCard;
    }
}
