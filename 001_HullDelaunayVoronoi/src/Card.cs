/*
 * Defines a MonoBehaviour card that reads its data from CardManager tables. It can bundle several
 * Card components on one GameObject into a single mixed card: Setting picks the main card and
 * assigns each text line a sub card, an optional explain card and its conditions. Cast, Work and
 * AfterWork on the main card fan out to the sub cards whose line conditions pass. AfterWork also
 * clears the owner's charge/waste, haste/slow and strong/weak statuses once per cast.
 * GetEffectString builds the rich-text description, and SetLineInfo records a matching layout for
 * that text. Save and Load snapshot and restore the mutable fields.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Base class for every card effect; subclasses such as Damage, Heal, Shield, Immune and SelectSlot
/// are told apart through DownCast. Several instances may share one GameObject, and the instance
/// whose Setting runs becomes the mainCard of the others.
/// </summary>
public class Card : MonoBehaviour
{
    /// <summary>
    /// Set through SetIsUsed, which refuses to set it to true while the main card has the
    /// IgnoreSeal tag.
    /// </summary>
    public bool isUsed;
    /// <summary>
    /// Temp cards keep their current castMany_Pure in GetExcel and never register triggers in
    /// Setting.
    /// </summary>
    public bool isTemp;
    public bool isAIOrigin;
    public bool isNeedCheck;
    public bool isBooked;
    public bool isStatusReseted;
    public bool strongWeakWorked;
    /// <summary>
    /// Filled together with cardIndex in Setting and GetExcel_Main from the GameObject name, split
    /// on '_': part 1 is parsed as the enum and part 2 as the integer.
    /// </summary>
    public CardPackType cardPackType;
    public int cardIndex;
    public int slotIndex;
    public int orderIndex;
    public Character owner;
    public Character enemy;
    public CardType cardType;
    public CardType cardType2;
    public string nameString;
    public int tier;
    /// <summary>
    /// Stored in the table unit; the castTime property multiplies it by 10 before applying haste or
    /// slow.
    /// </summary>
    public float castTime_Pure;
    public int castMany_Pure;
    /// <summary>
    /// Compared against overpayAmount for PayStack and Memory payments on the main card.
    /// </summary>
    public int stack;
    /// <summary>
    /// Payment size for the Overpay path; CheckPayAble compares it with the main card's stack and
    /// with the owner's health.
    /// </summary>
    public int overpayAmount;
    /// <summary>
    /// Every Card component on this GameObject, in component order; Setting uses that order to pair
    /// each sub card with the explain card that follows it.
    /// </summary>
    public Card[] cardArray;
    /// <summary>
    /// On a single card this holds only the card itself; on a mixed card it holds the non-explain
    /// sub cards in component order.
    /// </summary>
    public List<Card> cardList;
    /// <summary>
    /// Parallel to cardList: entry k is the explain card directly after cardList[k] in component
    /// order, or null.
    /// </summary>
    public List<Card> cardList_Explain;
    /// <summary>
    /// Cursor into cardList while Setting hands sub cards to non-empty lines.
    /// </summary>
    public int lineIndex;
    public Condition castCondition;
    /// <summary>
    /// Setting rebuilds this with five lines, one per table effect row; AddLine can append more
    /// lines after that.
    /// </summary>
    public List<Line> lineList;
    /// <summary>
    /// Cached layout rows for the description, built by SetLineInfo only while the list is empty.
    /// </summary>
    public List<LineInfo> lineInfoList;
    public List<int> changeAbleList;
    public List<int> changeBackList;
    /// <summary>
    /// True when the GameObject carries more than one Card component; it turns on the fan-out loops
    /// in Cast, Work and AfterWork.
    /// </summary>
    public bool isMixed;
    public GameObject effectIns;

    ////Trigger////
    public List<Trigger> triggerList;
    public Trigger[] triggerArray;

    ////From////
    public List<Card> fromCardList;
    public Card fromCard;
    public int originIndex;

    ////AI////
    public bool isAIPaid;
    public BookingInfo bookingInfo;
    public SelectInfo selectInfo;
    /// <summary>
    /// Every sub card points at the main card, and the main card points at itself; status resets,
    /// stack checks and IgnoreSeal checks all read this card.
    /// </summary>
    public Card mainCard;

    /// <summary>
    /// Reused text buffer; GetEffectString clears it on each call before building the description.
    /// </summary>
    public StringBuilder SB = new StringBuilder();

    /// <summary>
    /// Cast time in tenths, reduced by the owner's haste_slow (a negative value lengthens it) and
    /// never below 0. Example: castTime_Pure 1.5 and haste_slow 3 give 15 - 3 = 12. With
    /// IgnoreHaste and positive haste, or IgnoreSlow and negative haste_slow, the result is the
    /// unmodified 15.
    /// </summary>
    public int castTime
    {
        get
        {
            if (owner.haste_slow > 0 && CheckTag(CardTag.IgnoreHaste))
            {
                return Mathf.RoundToInt(castTime_Pure * 10);
            }
            else if (owner.haste_slow < 0 && CheckTag(CardTag.IgnoreSlow))
            {
                return Mathf.RoundToInt(castTime_Pure * 10);
            }
            else
            {
                return Mathf.Max(0, Mathf.RoundToInt(castTime_Pure * 10 - owner.haste_slow));
            }
        }
    }

    /// <summary>
    /// Cast count with the owner's charge_waste added, unless the matching Ignore tag cancels it.
    /// Example: castMany_Pure 2 and charge_waste -1 give 1, but with IgnoreWaste the result stays
    /// 2. Unlike castTime, this value is not clamped, so it can go to zero or below.
    /// </summary>
    public int castMany
    {
        get
        {
            if (owner.charge_waste > 0 && CheckTag(CardTag.IgnoreCharge))
            {
                return castMany_Pure;
            }
            else if (owner.charge_waste < 0 && CheckTag(CardTag.IgnoreWaste))
            {
                return castMany_Pure;
            }
            else
            {
                return castMany_Pure + owner.charge_waste;
            }
        }
    }

    [Header("Not Automatic========================================")]
    public bool isSub;
    public bool isExplain;
    public bool isForTrigger;
    public List<CardTag> tagList;
    public PassiveType passiveType;
    public EffectType effectType;
    public EffectPosType effectPosType;
    public EffectNameEnum specialEffect_Cast;
    public EffectNameEnum specialEffect_Change;
    public int amount;
    public Sprite mainSprite;
    public Sprite waitSprite;

    /// <summary>
    /// Only receives the discarded out value of int.TryParse; no code here reads it.
    /// </summary>
    private int parseTrash;

    public enum EffectPosType
    {
        Center,
        Floor,
        Front
    }

    public enum EffectType
    {
        Target,
        Owner,
        Null,
        Both
    }

    /// <summary>
    /// Not read or written anywhere in this class.
    /// </summary>
    public float value_KJ;

    ////Saved variable////
    [HideInInspector] public bool isUsed_Saved;
    [HideInInspector] public int amount_Saved;
    public int castMany_Saved;
    [HideInInspector] public float castTime_Saved;
    [HideInInspector] public int stack_Saved;
    [HideInInspector] public bool isBooking_Saved;
    [HideInInspector] public Card fromCard_Saved;
    public SelectInfo selectInfo_Saved;
    [HideInInspector] public int orderIndex_Saved;
    [HideInInspector] public List<CardTag> tagList_Saved;
    public bool isAIOrigin_Saved;

    private void Start()
    {

    }

    private void Update()
    {

    }

    /// <summary>
    /// Full initialisation of a main card, in this order: identity from the name, table data
    /// (GetExcel), sub-card wiring, stack and conditions, tags, a line snapshot and finally trigger
    /// registration. The call to SetIsUsed comes before mainCard is set, so on a fresh card it
    /// returns without changing anything.
    /// </summary>
    public void Setting()
    {
        SetIsUsed(false);
        cardList.Clear();
        cardList_Explain.Clear();
        // Splitting on the same separator four times works the same as splitting on '_' once. For
        // a name like x_B_3, part 1 ("B") becomes the enum value and part 2 becomes index 3.
        cardPackType = (CardPackType)Enum.Parse(typeof(CardPackType), gameObject.name.Split('_', '_', '_', '_')[1]);
        cardIndex = int.Parse(gameObject.name.Split('_', '_', '_', '_')[2]);
        cardArray = GetComponents<Card>();
        lineList.Clear();
        // Five empty lines, matching the line indices 0–4 that GetExcel and the condition loops
        // pass to CardManager.
        lineList.Add(new Line());
        lineList.Add(new Line());
        lineList.Add(new Line());
        lineList.Add(new Line());
        lineList.Add(new Line());

        // Must run after the lines exist, because it fills each line's effectString and
        // changeCardIndex.
        GetExcel();

        mainCard = this;

        if (cardArray.Length == 1)
        {
            cardList.Add(cardArray[0]);
            for (int i = 0; i < lineList.Count; i++)
            {
                lineList[i].card = this;
            }
            if (amount == 0)
            {
                amount = CardManager.instance.GetAmount(cardPackType, cardIndex, 0);
            }
        }
        else
        {
            isMixed = true;
            // First pass: non-explain sub cards go into cardList in component order. Every sub
            // card, explain cards included, gets this card as mainCard.
            for (int i = 0; i < cardArray.Length; i++)
            {
                if (cardArray[i].isSub)
                {
                    if (!cardArray[i].isExplain)
                    {
                        cardList.Add(cardArray[i]);
                    }
                    cardArray[i].mainCard = this;
                }
            }

            // Second pass builds cardList_Explain in step with cardList. A sub card followed
            // directly by an explain component gets that explain card; a sub card that is last, or
            // is followed by another non-explain component, gets null.
            for (int i = 0; i < cardArray.Length; i++)
            {
                if (cardArray[i].isSub)
                {
                    if (!cardArray[i].isExplain)
                    {
                        if (i + 1 == cardArray.Length)
                        {
                            cardList_Explain.Add(null);
                        }
                        else if (cardArray[i + 1].isExplain)
                        {
                            cardList_Explain.Add(cardArray[i + 1]);
                        }
                        else
                        {
                            cardList_Explain.Add(null);
                        }
                    }
                }
            }

            lineIndex = 0;

            // Non-empty lines take sub cards in order. If there are more filled lines than sub
            // cards, the extra lines fall back to the main card. Each assigned card copies the
            // main card's index, owner and slot. The enemy is looked up only when the active scene
            // is named "Game".
            for (int i = 0; i < lineList.Count; i++)
            {
                if (!string.IsNullOrEmpty(lineList[i].effectString))
                {
                    if (lineIndex >= cardList.Count)
                    {
                        lineList[i].card = this;
                    }
                    else
                    {
                        lineList[i].card = cardList[lineIndex];
                        lineList[i].explainCard = cardList_Explain[lineIndex];
                        lineIndex++;
                    }
                    lineList[i].card.cardIndex = cardIndex;
                    lineList[i].card.owner = owner;
                    if (SceneManager.GetActiveScene().name == "Game")
                    {
                        lineList[i].card.enemy = GameSceneManager.instance.GetEnemyFor(owner);
                    }
                    lineList[i].card.slotIndex = slotIndex;
                    if (lineList[i].explainCard != null)
                    {
                        lineList[i].explainCard.cardIndex = cardIndex;
                        lineList[i].explainCard.owner = owner;
                        if (SceneManager.GetActiveScene().name == "Game")
                        {
                            lineList[i].explainCard.enemy = GameSceneManager.instance.GetEnemyFor(owner);
                        }
                        lineList[i].explainCard.slotIndex = slotIndex;
                    }
                }
            }

            // Each line card with no preset amount takes the table amount for its own line index
            // i. Every line card also inherits the main card's type.
            for (int i = 0; i < lineList.Count; i++)
            {
                if (lineList[i].card != null)
                {
                    if (lineList[i].card.amount == 0)
                    {
                        lineList[i].card.amount = CardManager.instance.GetAmount(cardPackType, cardIndex, i);
                    }
                    lineList[i].card.cardType = cardType;
                }
            }
        }

        // The stack and the cast condition are read once per Setting from the table.
        stack = CardManager.instance.GetStack(cardPackType, cardIndex);
        castCondition = ConditionManager.instance.GetCondition(CardManager.instance.GetCastCondition(cardPackType, cardIndex));

        // An empty first entry in a line's condition array means the line has no conditions.
        // Otherwise each name is turned into a Condition object and appended to that line.
        for (int i = 0; i < lineList.Count; i++)
        {
            if (string.IsNullOrEmpty(CardManager.instance.GetConditionArray(cardPackType, cardIndex, i)[0]))
            {
                continue;
            }
            for (int j = 0; j < CardManager.instance.GetConditionArray(cardPackType, cardIndex, i).Length; j++)
            {
                lineList[i].conditionList.Add(ConditionManager.instance.GetCondition(CardManager.instance.GetConditionArray(cardPackType, cardIndex, i)[j]));
            }
        }

        // Conditions tag the card on their line first, and then each sub card derives its own
        // tags. The main card's TagWork runs last, so tags that a SelectSlot sub adds to the main
        // card are already present.
        for (int i = 0; i < lineList.Count; i++)
        {
            for (int j = 0; j < lineList[i].conditionList.Count; j++)
            {
                lineList[i].conditionList[j].AddTag(lineList[i].card);
            }
            if (lineList[i].card != null)
            {
                if (lineList[i].card.isSub)
                {
                    lineList[i].card.TagWork();
                }
            }
        }
        TagWork();

        // Records each line's initial effectString and changeCardIndex, so a later Load can
        // restore them.
        for (int i = 0; i < lineList.Count; i++)
        {
            lineList[i].Save();
        }

        // Triggers are registered only for non-temp cards placed directly under the owner's slot
        // folder. The list is collected from the GameObject's Trigger components only once, while
        // it is empty; the registration itself repeats on every call.
        if (!isTemp)
        {
            if (owner != null)
            {
                if (transform.parent != null)
                {
                    if (transform.parent.gameObject == owner.cardFolder_Slot)
                    {
                        if (triggerList.Count == 0)
                        {
                            triggerArray = GetComponents<Trigger>();
                            for (int i = 0; i < triggerArray.Length; i++)
                            {
                                triggerList.Add(triggerArray[i]);
                            }
                        }
                        for (int i = 0; i < triggerList.Count; i++)
                        {
                            ConditionManager.instance.AddTrigger(triggerList[i]);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Derives tags from the card's kind and passive type. Passive cards ignore all four
    /// charge/waste and haste/slow modifiers. A card that cannot deal damage, heal or shield also
    /// ignores strong/weak.
    /// </summary>
    public void TagWork()
    {
        if (this.DownCast<SelectSlot>() != null)
        {
            // A SelectSlot sub card marks its main card as Overpay too, which is what CheckOverpay
            // and GetEffectString look at.
            mainCard.AddTag(CardTag.Overpay);
            AddTag(CardTag.SelectSlot);
            AddTag(CardTag.Overpay);
        }
        if (CheckTag(CardTag.IgnoreAll))
        {
            AddTag(CardTag.IgnoreWaste);
            AddTag(CardTag.IgnoreCharge);
            AddTag(CardTag.IgnoreSlow);
            AddTag(CardTag.IgnoreHaste);
            AddTag(CardTag.IgnoreStrong);
            AddTag(CardTag.IgnoreWeak);
        }
        if (passiveType != PassiveType.No)
        {
            AddTag(CardTag.IgnoreWaste);
            AddTag(CardTag.IgnoreCharge);
            AddTag(CardTag.IgnoreSlow);
            AddTag(CardTag.IgnoreHaste);
        }
        // A main card checks the GameObject of each card in cardList for Damage, Heal or Shield
        // components, so on a mixed card the check covers all the components on the shared object.
        // A sub card checks only its own type.
        if (!isSub)
        {
            for (int i = 0; i < cardList.Count; i++)
            {
                if (cardList[i].gameObject.GetComponent<Damage>() == null && cardList[i].gameObject.GetComponent<Heal>() == null && cardList[i].gameObject.GetComponent<Shield>() == null)
                {
                    AddTag(CardTag.IgnoreWeak);
                    AddTag(CardTag.IgnoreStrong);
                }
            }
        }
        else if (this.DownCast<Damage>() == null && this.DownCast<Heal>() == null && this.DownCast<Shield>() == null)
        {
            AddTag(CardTag.IgnoreWeak);
            AddTag(CardTag.IgnoreStrong);
        }
    }

    /// <summary>
    /// Returns false unless at least one pay tag is present. PayStack needs the main card's stack
    /// to be at least overpayAmount. PayHP needs health strictly above it: health 5 with
    /// overpayAmount 5 fails. PayTime adds no further check.
    /// </summary>
    public bool CheckPayAble()
    {
        if (!CheckTag(CardTag.PayHP) && !CheckTag(CardTag.PayStack) && !CheckTag(CardTag.PayTime))
        {
            return false;
        }
        if (CheckTag(CardTag.PayStack) && mainCard.stack < overpayAmount)
        {
            return false;
        }
        if (CheckTag(CardTag.PayHP) && owner.health <= overpayAmount)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// An owner immune to cast conditions can always cast. A sub card uses the conditions of its
    /// own line on the main card. A main card uses castCondition, and a null castCondition counts
    /// as castable.
    /// </summary>
    public bool CheckCastAble()
    {
        if (owner.isImmune_CastCondition)
        {
            return true;
        }
        if (isSub)
        {
            // Assumes this sub card is assigned to one of the main card's lines; Find returns null
            // otherwise.
            return mainCard.lineList.Find(a => a.card == this).ConditionCheck();
        }
        else
        {
            if (castCondition != null && !castCondition.CheckCondition(this))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Light version of GetExcel that only needs the name and the table. It does nothing while
    /// CardManager has no instance.
    /// </summary>
    public void GetExcel_Main()
    {
        if (CardManager.instance == null)
        {
            return;
        }
        cardPackType = (CardPackType)Enum.Parse(typeof(CardPackType), gameObject.name.Split('_', '_', '_', '_')[1]);
        cardIndex = int.Parse(gameObject.name.Split('_', '_', '_', '_')[2]);
        tier = CardManager.instance.GetTier(cardPackType, cardIndex);
        cardType = CardManager.instance.GetCardType(cardPackType, cardIndex);
        cardType2 = CardManager.instance.GetCardType2(cardPackType, cardIndex);
    }

    /// <summary>
    /// Loads name, tier, cast time and types from the table. Each line's English effect text is
    /// then classified: a number becomes a change-card index, and a tag name becomes a tag on this
    /// card.
    /// </summary>
    public void GetExcel()
    {
        nameString = CardManager.instance.GetName(cardPackType, cardIndex);
        tier = CardManager.instance.GetTier(cardPackType, cardIndex);
        castTime_Pure = CardManager.instance.GetCastTime(cardPackType, cardIndex);
        cardType = CardManager.instance.GetCardType(cardPackType, cardIndex);
        cardType2 = CardManager.instance.GetCardType2(cardPackType, cardIndex);
        if (!isTemp)
        {
            castMany_Pure = CardManager.instance.GetCastMany(cardPackType, cardIndex);
        }

        for (int i = 0; i < lineList.Count; i++)
        {
            lineList[i].effectString = CardManager.instance.GetEffect_English(cardPackType, cardIndex, i);
            // A numeric effect string marks the line as a card change. -1 means "change back" to
            // fromCard's index when a fromCard exists; otherwise the parsed number is used
            // directly, so -1 itself stays the index.
            if (int.TryParse(lineList[i].effectString, out parseTrash))
            {
                if (fromCard != null && int.Parse(lineList[i].effectString) == -1)
                {
                    lineList[i].changeCardIndex = fromCard.cardIndex;
                }
                else
                {
                    lineList[i].changeCardIndex = int.Parse(lineList[i].effectString);
                }
            }
            // Text that spells a CardTag once spaces are removed, such as "Ignore All" for
            // IgnoreAll, adds that tag directly. This only happens when the line has no
            // conditions.
            if (Enum.IsDefined(typeof(CardTag), lineList[i].effectString.Replace(" ", string.Empty)) && string.IsNullOrEmpty(CardManager.instance.GetConditionArray(cardPackType, cardIndex, i)[0]))
            {
                AddTag((CardTag)Enum.Parse(typeof(CardTag), lineList[i].effectString.Replace(" ", string.Empty)));
            }
        }
    }

    /// <summary>
    /// Builds a per-row layout that mirrors the text GetEffectString produces. Passing true only
    /// clears the cache; passing false builds it once and then keeps it until it is cleared.
    /// </summary>
    public void SetLineInfo(bool isReset)
    {
        if (isReset)
        {
            lineInfoList.Clear();
            return;
        }
        if (lineInfoList.Count != 0)
        {
            return;
        }
        for (int i = 0; i < lineList.Count; i++)
        {
            if (lineList[i].effectString != string.Empty)
            {
                // The blank-row rules match the separators in GetEffectString. A change line that
                // is not Overpay gets an extra blank row before it. A non-Overpay, non-explain
                // line that follows an Overpay line gets one blank row for the dashed divider.
                if (i != 0)
                {
                    if (lineList[i].changeCardIndex != -1)
                    {
                        // Assumes a line with a change index has a card; the null check only comes
                        // after this.
                        if (!lineList[i].card.CheckTag(CardTag.Overpay))
                        {
                            lineInfoList.Add(new LineInfo(LineType.Blank, -1, 1));
                        }
                    }
                    if (lineList[i].card != null)
                    {
                        if (!lineList[i].card.CheckTag(CardTag.Overpay))
                        {
                            if (!lineList[i].card.isExplain)
                            {
                                if (lineList[i - 1].card != null && lineList[i - 1].card.CheckTag(CardTag.Overpay))
                                {
                                    lineInfoList.Add(new LineInfo(LineType.Blank, -1, 1));
                                }
                            }
                        }
                    }
                }

                if (lineList[i].changeCardIndex == -1)
                {
                    // Text rows are estimated at 20 characters each. Example: an effect of 45
                    // counted characters needs 45 / 20 + 1 = 3 rows, using integer division.
                    lineInfoList.Add(new LineInfo(LineType.Text, -1, CountLineMany(lineList[i].effectString) / 20 + 1));
                }
                else
                {
                    lineInfoList.Add(new LineInfo(LineType.Change, lineList[i].changeCardIndex, 1));
                }
            }
        }
    }

    /// <summary>
    /// Length used for row counting: each of the markers Sec_A, Sec_P and Sec_E that appears
    /// removes 3 characters. Each marker counts once, however often it occurs.
    /// </summary>
    public int CountLineMany(string input)
    {
        int result = 0;

        result += input.Length;

        if (input.Contains("Sec_A"))
        {
            result -= 3;
        }
        if (input.Contains("Sec_P"))
        {
            result -= 3;
        }
        if (input.Contains("Sec_E"))
        {
            result -= 3;
        }

        return result;
    }

    /// <summary>
    /// First refreshes each table-backed line's text through the SpecialLine hooks and re-derives
    /// change indices. It then writes all lines as TextMeshPro-style rich text, separated by
    /// newlines, and finally builds the layout cache.
    /// </summary>
    public string GetEffectString()
    {
        SB.Length = 0;
        for (int i = 0; i < lineList.Count; i++)
        {
            // Lines added by AddLine are marked additional and keep their own text, because they
            // have no table row to reload from.
            if (!lineList[i].isAdditional)
            {
                lineList[i].effectString = CardManager.instance.GetEffect(cardPackType, cardIndex, i);
                if (lineList[i].explainCard != null)
                {
                    // The explain card rewrites the text first, and the line's own card rewrites
                    // the result.
                    lineList[i].effectString = lineList[i].explainCard.SpecialLine(lineList[i].effectString, i);
                }
                if (lineList[i].card != null)
                {
                    lineList[i].effectString = lineList[i].card.SpecialLine(lineList[i].effectString, i);
                }
                if (int.TryParse(lineList[i].effectString, out parseTrash))
                {
                    if (fromCard != null && int.Parse(lineList[i].effectString) == -1)
                    {
                        lineList[i].changeCardIndex = fromCard.cardIndex;
                    }
                    else
                    {
                        lineList[i].changeCardIndex = int.Parse(lineList[i].effectString);
                    }
                }
            }
        }
        // Same spacing decisions as SetLineInfo: a blank line before change lines that are not
        // Overpay, and a dashed divider after an Overpay block.
        for (int i = 0; i < lineList.Count; i++)
        {
            if (!string.IsNullOrEmpty(lineList[i].effectString))
            {
                if (i != 0)
                {
                    if (lineList[i].changeCardIndex != -1)
                    {
                        if (!lineList[i].card.CheckTag(CardTag.Overpay))
                        {
                            SB.Append("\n");
                        }
                    }
                    if (lineList[i].card != null)
                    {
                        if (!lineList[i].card.CheckTag(CardTag.Overpay))
                        {
                            if (!lineList[i].card.isExplain)
                            {
                                if (lineList[i - 1].card != null)
                                {
                                    if (lineList[i - 1].card.CheckTag(CardTag.Overpay))
                                    {
                                        SB.Append("----------------------------");
                                        SB.Append("\n");
                                    }
                                }
                            }
                        }
                    }
                }

                // Condition names are joined with ", " and followed by " : ", so the line reads as
                // conditions, then effect.
                for (int j = 0; j < lineList[i].conditionList.Count; j++)
                {
                    if (j != 0)
                    {
                        SB.Append(", ");
                    }
                    SB.Append(CardManager.instance.Specialize(lineList[i].conditionList[j].conditionName, false));
                }
                if (lineList[i].conditionList.Count != 0)
                {
                    SB.Append(" : ");
                }

                // Lines whose conditions fail are dimmed with half alpha. The "<alpha=#FF>"
                // written further down restores full alpha for the next line.
                if (!lineList[i].ConditionCheck())
                {
                    SB.Append("<alpha=#80>");
                }

                if (lineList[i].changeCardIndex == -1)
                {
                    if (CardManager.instance.GetAmount(cardPackType, cardIndex, i) != 0)
                    {
                        lineList[i].effectString = lineList[i].effectString.Replace("(" + (i + 1).ToString() + ")", Mathf.Max(0, lineList[i].card.amount + owner.strong_weak).ToString());
                    }
                    SB.Append(CardManager.instance.Specialize(lineList[i].effectString, !lineList[i].ConditionCheck()));
                }
                else
                {
                    // Change lines show a sprite instead of text. The "-1" (change back) case uses
                    // a different sprite index from a change to a fixed index.
                    if (lineList[i].effectString == "-1")
                    {
                        SB.Append("<sprite=56, color=#FFFFFF80>");
                    }
                    else
                    {
                        SB.Append("<sprite=0, color=#FFFFFF80>");
                    }
                }

                SB.Append("<alpha=#FF>");
                // There is no newline after the last of the lines; an empty trailing line still
                // skips its own newline.
                if (i != lineList.Count - 1)
                {
                    SB.Append("\n");
                }
            }
        }
        SetLineInfo(false);
        return SB.ToString();
    }

    /// <summary>
    /// Goes through the lines in order and performs only the first card change whose conditions
    /// pass. A card from fromCardList with the target index is passed along when one exists;
    /// otherwise null is passed to owner.ChangeCard.
    /// </summary>
    public void CheckCardChange()
    {
        bool isBreak = false;
        for (int i = 0; i < lineList.Count; i++)
        {
            if (lineList[i].changeCardIndex != -1)
            {
                isBreak = lineList[i].ConditionCheck();
                if (isBreak)
                {
                    if (fromCardList.Exists(a => a.cardIndex == lineList[i].changeCardIndex))
                    {
                        owner.ChangeCard(lineList[i].changeCardIndex, fromCardList.Find(a => a.cardIndex == lineList[i].changeCardIndex), this);
                    }
                    else
                    {
                        owner.ChangeCard(lineList[i].changeCardIndex, null, this);
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Uses up one cast. Cards with a negative tier and passive cards are never consumed here.
    /// </summary>
    public void CastManySpend()
    {
        if (tier >= 0)
        {
            if (passiveType == PassiveType.No)
            {
                // Folds the current charge/waste into the stored count before decrementing.
                // Example: castMany_Pure 2 with charge 1 becomes 3, then 2 after the decrement.
                castMany_Pure = castMany;
                castMany_Pure--;
                if (castMany_Pure <= 0)
                {
                    // At zero or below, the card is exhausted from its slot. Echo cards also play
                    // the exhaust effect on the slot's visible card entry, whose index is capped
                    // at 2.
                    owner.cardListList_Slot[slotIndex].ExhaustCard(this);
                    if (!owner.isVirtual)
                    {
                        if (CheckTag(CardTag.Echo))
                        {
                            GameSceneManager.instance.GetSlot(owner.isPlayer, slotIndex).cardInfoList[Mathf.Min(2, orderIndex)].ExhaustEffect();
                        }
                    }
                }
                else
                {
                    if (passiveType == PassiveType.No)
                    {
                        // Only when the card at the top of the slot (order 0) survives are the
                        // slot's visuals rearranged.
                        if (orderIndex == 0)
                        {
                            GameSceneManager.instance.GetSlot(owner.isPlayer, slotIndex).Arrange_ToDown();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds a signed amount to the remaining casts. Only cards that still have casts left are
    /// affected, and the card is exhausted once the count drops to zero or below. The visual effect
    /// is played only for a non-virtual player whose slot still shows this card.
    /// </summary>
    public void CastManyChange(int amount)
    {
        if (castMany_Pure > 0)
        {
            castMany_Pure += amount;
            if (castMany_Pure <= 0)
            {
                owner.cardListList_Slot[slotIndex].ExhaustCard(this);
                if (owner.isPlayer && owner.isVirtual == false)
                {
                    if (GameSceneManager.instance.GetSlot(owner.isPlayer, slotIndex).cardInfoList.Exists(a => a.card == this))
                    {
                        GameSceneManager.instance.GetSlot(owner.isPlayer, slotIndex).cardInfoList.Find(a => a.card == this).ExhaustEffect();
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Setting the flag to false always passes once mainCard is set. Setting it to true is ignored
    /// when the main card has IgnoreSeal.
    /// </summary>
    public void SetIsUsed(bool toTrue)
    {
        if (mainCard == null)
        {
            return;
        }
        if (mainCard.CheckTag(CardTag.IgnoreSeal))
        {
            if (toTrue)
            {
                return;
            }
        }
        isUsed = toTrue;
    }

    /// <summary>
    /// Normal cards leave their slot list. Player passives also leave the ConditionManager passive
    /// registry and the owner's passive list. Other passive types leave every list unchanged here.
    /// </summary>
    public void RemoveCard()
    {
        if (passiveType == PassiveType.No)
        {
            owner.cardListList_Slot[slotIndex].cardList.Remove(this);
        }
        if (passiveType == PassiveType.Player)
        {
            owner.cardListList_Slot[slotIndex].cardList.Remove(this);
            ConditionManager.instance.RemovePassive(this);
            owner.cardList_PlayerPassive.Remove(this);
        }
    }

    /// <summary>
    /// Sub cards that are neither passive nor trigger cards prepare payment data. For AI or virtual
    /// owners this comes from the current AI action or a fresh random pay decision. A mixed main
    /// card then casts each sub card whose line conditions pass, and Overpay sub cards are cast
    /// whatever their conditions.
    /// </summary>
    public virtual void Cast()
    {
        if (isSub)
        {
            if (passiveType == PassiveType.No)
            {
                if (!isForTrigger)
                {
                    if (CheckTag(CardTag.Overpay))
                    {
                        selectInfo = new SelectInfo(this, SlotHelper.SlotSelectType.Overpay, SlotHelper.SlotCheckType.IsOverpay);
                        // Selects the pay record for the current AI action: the number of pay
                        // entries, minus the indices still listed, minus one. The sub card's
                        // position in the main card's cardList then selects its slot and paid
                        // flag.
                        int tempAiIndex = owner.ai.nowAction.payInfoList.Count - owner.ai.nowAction.indexList.Count - 1;
                        // Memory overpay opens slot selection only while the main card's stack can
                        // cover overpayAmount. Non-memory overpay opens it only for PayHP or
                        // PayTime.
                        if (CheckTag(CardTag.Memory))
                        {
                            if (overpayAmount <= mainCard.stack)
                            {
                                if (owner.isAIMode || !owner.isPlayer)
                                {
                                    if (!owner.isVirtual)
                                    {
                                        if (!SaveLoadManager.instance.isLoading)
                                        {
                                            selectInfo.selectedSlot = owner.ai.nowAction.payInfoList[tempAiIndex].selectedSlotList[mainCard.cardList.FindIndex(a => a == this)];
                                            isAIPaid = owner.ai.nowAction.payInfoList[tempAiIndex].isAIPaidList[mainCard.cardList.FindIndex(a => a == this)];
                                        }
                                    }
                                }
                                selectInfo.isMemory = true;
                                GameSceneManager.instance.SelectSlot(selectInfo);
                            }
                            // A virtual owner, used for AI simulation, decides randomly whether to
                            // pay and records that choice, except while a save is loading.
                            if (owner.isVirtual)
                            {
                                if (!SaveLoadManager.instance.isLoading)
                                {
                                    owner.ai.ResetPayRand();
                                    selectInfo.isPaid = owner.ai.GetIsPaid(this);
                                    owner.ai.AddPayInfo(this);
                                }
                            }
                        }
                        else
                        {
                            if (owner.isAIMode || !owner.isPlayer)
                            {
                                if (!owner.isVirtual)
                                {
                                    if (!SaveLoadManager.instance.isLoading)
                                    {
                                        selectInfo.selectedSlot = owner.ai.nowAction.payInfoList[tempAiIndex].selectedSlotList[mainCard.cardList.FindIndex(a => a == this)];
                                        isAIPaid = owner.ai.nowAction.payInfoList[tempAiIndex].isAIPaidList[mainCard.cardList.FindIndex(a => a == this)];
                                    }
                                }
                            }
                            if (CheckTag(CardTag.PayHP) || CheckTag(CardTag.PayTime))
                            {
                                GameSceneManager.instance.SelectSlot(selectInfo);
                            }
                            if (owner.isVirtual)
                            {
                                if (!SaveLoadManager.instance.isLoading)
                                {
                                    owner.ai.ResetPayRand();
                                    selectInfo.isPaid = owner.ai.GetIsPaid(this);
                                    owner.ai.AddPayInfo(this);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (owner.isVirtual)
                        {
                            if (!SaveLoadManager.instance.isLoading)
                            {
                                owner.ai.ResetPayRand();
                                selectInfo.isPaid = owner.ai.GetIsPaid(this);
                                owner.ai.AddPayInfo(this);
                            }
                        }
                    }
                }
            }
        }
        // The main card skips itself in the loop, so a mixed card's own Cast body runs only once.
        if (isMixed)
        {
            for (int i = 0; i < lineList.Count; i++)
            {
                if (lineList[i].card != null && lineList[i].card != this)
                {
                    if (lineList[i].ConditionCheck() || lineList[i].card.CheckTag(CardTag.Overpay))
                    {
                        lineList[i].card.Cast();
                    }
                }
            }
        }
    }

    public virtual void AfterCast()
    {

    }

    /// <summary>
    /// Runs the effects of mixed-card sub lines whose conditions pass, with each explain card just
    /// before its line card. After-tagged lines are skipped here because SetAfterImage schedules
    /// them. Trigger-only cards are skipped as well.
    /// </summary>
    public virtual void Work()
    {
        if (isMixed)
        {
            for (int i = 0; i < lineList.Count; i++)
            {
                if (lineList[i].card != null && lineList[i].card != this)
                {
                    if (lineList[i].ConditionCheck())
                    {
                        if (!lineList[i].card.CheckTag(CardTag.After))
                        {
                            if (!lineList[i].card.isForTrigger)
                            {
                                if (lineList[i].explainCard != null)
                                {
                                    lineList[i].explainCard.Work();
                                }
                                lineList[i].card.Work();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ends a cast. It clears the casting state, resets one-shot statuses once per main card,
    /// repeats the same for eligible sub lines and then syncs the UI.
    /// </summary>
    public virtual void AfterWork()
    {
        if (isSub)
        {
            if (owner.nowCastingCard == this)
            {
                owner.isCasting = false;
                owner.nowCastingCard = null;
            }
        }
        // The main card resets the statuses and then sets isStatusReseted. The sub-card AfterWork
        // calls made further down see the flag and skip the reset, and the flag is cleared again
        // at the end of the main call. This way each status is consumed once per cast.
        if (!mainCard.isStatusReseted)
        {
            if (owner.charge_waste > 0)
            {
                if (!CheckTag(CardTag.IgnoreCharge))
                {
                    if (!owner.isVirtual)
                    {
                        owner.characterInfo.DestroyEffect(EffectNameEnum.Effect_25_Charge);
                    }
                    owner.charge_waste = 0;
                }
            }
            if (owner.charge_waste < 0)
            {
                if (!CheckTag(CardTag.IgnoreWaste))
                {
                    if (!owner.isVirtual)
                    {
                        owner.characterInfo.DestroyEffect(EffectNameEnum.Effect_24_Waste);
                    }
                    owner.charge_waste = 0;
                }
            }


            if (owner.haste_slow > 0)
            {
                if (!CheckTag(CardTag.IgnoreHaste))
                {
                    if (!owner.isVirtual)
                    {
                        owner.characterInfo.DestroyEffect(EffectNameEnum.Effect_27_Haste);
                    }
                    owner.haste_slow = 0;
                }
            }
            if (owner.haste_slow < 0)
            {
                if (!CheckTag(CardTag.IgnoreSlow))
                {
                    if (!owner.isVirtual)
                    {
                        owner.characterInfo.DestroyEffect(EffectNameEnum.Effect_26_Slow);
                    }
                    owner.haste_slow = 0;
                }
            }

            // Strong/weak is cleared only after the main card has actually applied it, as shown by
            // strongWeakWorked, and that flag is cleared as well.
            if (mainCard.strongWeakWorked)
            {
                if (owner.strong_weak > 0)
                {
                    if (!CheckTag(CardTag.IgnoreStrong))
                    {
                        if (!owner.isVirtual)
                        {
                            owner.characterInfo.DestroyEffect(EffectNameEnum.Effect_29_Strong);
                        }
                        owner.strong_weak = 0;
                    }
                }
                if (owner.strong_weak < 0)
                {
                    if (!CheckTag(CardTag.IgnoreWeak))
                    {
                        if (!owner.isVirtual)
                        {
                            owner.characterInfo.DestroyEffect(EffectNameEnum.Effect_28_Weak);
                        }
                        owner.strong_weak = 0;
                    }
                }
                mainCard.strongWeakWorked = false;
            }
            if (!isSub)
            {
                isStatusReseted = true;
            }
        }
        // Instant cards leave the owner in the casting state; all other cards release it here.
        if (owner.nowCastingCard == this)
        {
            if (!CheckTag(CardTag.Instant))
            {
                owner.isCasting = false;
                owner.nowCastingCard = null;
            }
        }
        if (isMixed)
        {
            for (int i = 0; i < lineList.Count; i++)
            {
                if (lineList[i].card != null)
                {
                    if (lineList[i].card != this)
                    {
                        if (lineList[i].ConditionCheck())
                        {
                            if (!lineList[i].card.CheckTag(CardTag.After))
                            {
                                if (!lineList[i].card.isForTrigger)
                                {
                                    if (lineList[i].explainCard != null)
                                    {
                                        lineList[i].explainCard.AfterWork();
                                    }
                                    lineList[i].card.AfterWork();
                                }
                            }
                        }
                    }
                }
            }
        }
        // Runs after the sub-card loop, so the flag stays set for every sub-card AfterWork call.
        if (!isSub)
        {
            mainCard.isStatusReseted = false;
        }
        GameSceneManager.instance.StatusBarSync();
        if (!owner.isVirtual)
        {
            GameSceneManager.instance.SlotSync();
            if (mainCard.cardType == CardType.D3)
            {
                owner.characterInfo.DestroyEffect(EffectNameEnum.Effect_5_DarkNormal);
            }
        }
    }

    public virtual void Effect_Cast()
    {
        if (!owner.isPlayer)
        {
        }
    }

    /// <summary>
    /// Plays the visual effect on the target, the owner or both, according to effectType. Cards of
    /// type A1, A2 or A3 show no effect, and EffectType.Null shows nothing.
    /// </summary>
    public virtual void Effect_Work()
    {
        if (cardType == CardType.A3 || cardType == CardType.A2 || cardType == CardType.A1)
        {
            return;
        }
        if (effectType != EffectType.Null)
        {
            if (effectType == EffectType.Target)
            {
                enemy.characterInfo.InsEffect(this, effectPosType);
            }
            else if (effectType == EffectType.Owner)
            {
                owner.characterInfo.InsEffect(this, effectPosType);
            }
            else
            {
                owner.characterInfo.InsEffect(this, effectPosType);
                enemy.characterInfo.InsEffect(this, effectPosType);
            }
        }
    }

    public virtual void PassiveWork()
    {

    }

    /// <summary>
    /// Override point for rewriting a line's text; GetEffectString calls it first on the explain
    /// card and then on the line card.
    /// </summary>
    public virtual string SpecialLine(string input, int index)
    {
        return input;
    }

    public bool CheckTag(CardTag tag)
    {
        return tagList.Exists(a => a == tag);
    }

    /// <summary>
    /// Keeps tagList free of duplicates.
    /// </summary>
    public void AddTag(CardTag tag)
    {
        if (tagList.Exists(a => a == tag))
        {
            return;
        }
        tagList.Add(tag);
    }

    public void RemoveTag(CardTag tag)
    {
        // List.Remove removes only the first match, which is enough because AddTag never adds
        // duplicates.
        tagList.Remove(tag);
    }

    /// <summary>
    /// Only main cards report After sub cards; a sub card always returns false.
    /// </summary>
    public bool CheckAfter()
    {
        if (!isSub)
        {
            for (int i = 0; i < cardList.Count; i++)
            {
                if (cardList[i].CheckTag(CardTag.After))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Only a main card can be immune: it needs an Immune sub card whose line conditions currently
    /// pass.
    /// </summary>
    public bool CheckImmune()
    {
        if (!isSub)
        {
            for (int i = 0; i < lineList.Count; i++)
            {
                if (lineList[i].card != null)
                {
                    if (lineList[i].card.DownCast<Immune>() != null)
                    {
                        if (lineList[i].ConditionCheck())
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when this card has Overpay or Memory, or when any card in its cardList has Overpay.
    /// </summary>
    public bool CheckOverpay()
    {
        if (CheckTag(CardTag.Overpay))
        {
            return true;
        }
        if (CheckTag(CardTag.Memory))
        {
            return true;
        }
        for(int i = 0; i < cardList.Count; i++)
        {
            if(cardList[i].CheckTag(CardTag.Overpay))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// For non-virtual owners, each After-tagged line whose conditions pass gets a timeline marker
    /// and a delayed TimeTask at its booking's timeAfter.
    /// </summary>
    public void SetAfterImage()
    {
        for (int i = 0; i < lineList.Count; i++)
        {
            if (lineList[i].card != null)
            {
                if (!owner.isVirtual)
                {
                    if (lineList[i].card.CheckTag(CardTag.After))
                    {
                        if (lineList[i].ConditionCheck())
                        {
                            TimeManager.instance.timeline.SetImage(mainCard, lineList[i].card.bookingInfo.timeAfter, SecondBlockHelper.HelperType.NoSpin);
                            TimeManager.instance.timeTaskList.Add(new TimeTask(lineList[i].card, lineList[i].card.bookingInfo.timeAfter));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Appends a text line for the tag's condition name. The line is marked additional so
    /// GetEffectString keeps its text instead of reloading it from the table.
    /// </summary>
    public void AddLine(CardTag tag)
    {
        Line tempLine = new Line();
        tempLine.card = this;
        tempLine.changeCardIndex = -1;
        tempLine.effectString = ConditionManager.instance.CardTagToConditionName(tag);
        tempLine.isAdditional = true;
        lineList.Add(tempLine);
    }

    /// <summary>
    /// Sub cards are saved before the main card; LoadAll restores them in the same order.
    /// </summary>
    public void SaveAll()
    {
        if (isMixed)
        {
            for (int i = 0; i < cardList.Count; i++)
            {
                cardList[i].Save();
            }
        }
        Save();
    }

    public void LoadAll()
    {
        if (isMixed)
        {
            for (int i = 0; i < cardList.Count; i++)
            {
                cardList[i].Load();
            }
        }
        Load();
    }

    public void BackToOrigin(Card _targetCard)
    {

    }

    /// <summary>
    /// Snapshots mutable state. Saving a main card also marks it as an AI origin. The selection is
    /// copied into a new object only when it holds a card, a paid flag or a slot; otherwise the
    /// saved selection is null.
    /// </summary>
    public virtual void Save()
    {
        if (!isSub)
        {
            isAIOrigin = true;
        }

        isAIOrigin_Saved = isAIOrigin;
        isUsed_Saved = isUsed;
        amount_Saved = amount;
        castMany_Saved = castMany_Pure;
        castTime_Saved = castTime_Pure;
        stack_Saved = stack;
        orderIndex_Saved = orderIndex;
        tagList_Saved.Clear();
        for (int i = 0; i < tagList.Count; i++)
        {
            tagList_Saved.Add(tagList[i]);
        }
        for (int i = 0; i < lineList.Count; i++)
        {
            lineList[i].Save();
        }
        if (selectInfo.card != null || selectInfo.isPaid != false || selectInfo.selectedSlot != null)
        {
            selectInfo_Saved = new SelectInfo();
            selectInfo_Saved.card = selectInfo.card;
            selectInfo_Saved.checkType = selectInfo.checkType;
            selectInfo_Saved.isMemory = selectInfo.isMemory;
            selectInfo_Saved.isPaid = selectInfo.isPaid;
            selectInfo_Saved.selectedSlot = selectInfo.selectedSlot;
            selectInfo_Saved.selectType = selectInfo.selectType;
        }
        else
        {
            selectInfo_Saved = null;
        }
    }

    /// <summary>
    /// Restores the snapshot. The AI-origin flag is restored only for virtual or ownerless cards,
    /// while cards of a real owner get false. A saved amount of 0 leaves the current amount in
    /// place.
    /// </summary>
    public virtual void Load()
    {
        if (owner == null)
        {
            isAIOrigin = isAIOrigin_Saved;
        }
        else if (owner.isVirtual)
        {
            isAIOrigin = isAIOrigin_Saved;
        }
        else
        {
            isAIOrigin = false;
        }

        isUsed = isUsed_Saved;
        if (amount_Saved != 0)
        {
            amount = amount_Saved;
        }
        castMany_Pure = castMany_Saved;
        castTime_Pure = castTime_Saved;
        stack = stack_Saved;
        orderIndex = orderIndex_Saved;
        tagList.Clear();
        for (int i = 0; i < tagList_Saved.Count; i++)
        {
            tagList.Add(tagList_Saved[i]);
        }
        for (int i = 0; i < lineList.Count; i++)
        {
            lineList[i].Load();
        }
        // The values are copied into the existing selectInfo object field by field, so any other
        // holder of that object sees the restored values.
        if (selectInfo_Saved != null)
        {
            selectInfo.card = selectInfo_Saved.card;
            selectInfo.checkType = selectInfo_Saved.checkType;
            selectInfo.isMemory = selectInfo_Saved.isMemory;
            selectInfo.isPaid = selectInfo_Saved.isPaid;
            selectInfo.selectedSlot = selectInfo_Saved.selectedSlot;
            selectInfo.selectType = selectInfo_Saved.selectType;
        }
    }

    [Serializable]
    public class Line
    {
        public List<Condition> conditionList;
        public Card card;
        public Card explainCard;
        public string effectString;
        string effectString_Saved;
        public int changeCardIndex;
        int changeCardIndex_Saved;
        public bool isAble;
        public bool isAdditional;

        public Line()
        {
            conditionList = new List<Condition>();
            changeCardIndex = -1;
            effectString = string.Empty;
        }

        /// <summary>
        /// Checks every condition without stopping early and returns true only when all of them
        /// pass; an empty list passes. For trigger-only cards, trigger conditions are skipped.
        /// </summary>
        public bool ConditionCheck()
        {
            isAble = true;
            for (int i = 0; i < conditionList.Count; i++)
            {
                if (card.isForTrigger)
                {
                    if (conditionList[i].isTrigger)
                    {
                        continue;
                    }
                }
                if (!conditionList[i].CheckCondition(card))
                {
                    isAble = false;
                }
            }
            return isAble;
        }

        /// <summary>
        /// Only the text and the change index are snapshotted; conditions and card links are left
        /// as they are.
        /// </summary>
        public void Save()
        {
            effectString_Saved = effectString;
            changeCardIndex_Saved = changeCardIndex;
        }

        public void Load()
        {
            effectString = effectString_Saved;
            changeCardIndex = changeCardIndex_Saved;
        }
    }

    [Serializable]
    public struct LineInfo
    {
        public LineType lineType;
        public int changeAbleIndex;
        public int size;

        public LineInfo(LineType _lineType, int _changeAbleIndex, int _size)
        {
            lineType = _lineType;
            changeAbleIndex = _changeAbleIndex;
            size = _size;
        }
    }

    public enum LineType
    {
        Text,
        Blank,
        Change
    }

    /// <summary>
    /// Returns this card as subtype T, or null when it is not that type; used for type checks such
    /// as Immune or SelectSlot.
    /// </summary>
    public T DownCast<T>() where T : class
    {
        T result = this as T;
        return result;
    }

    /// <summary>
    /// No marks an ordinary card; any other value makes TagWork add the four Ignore modifier tags
    /// and keeps CastManySpend from consuming the card.
    /// </summary>
    public enum PassiveType
    {
        No,
        Player,
        Slot,
        Buff
    }
}
