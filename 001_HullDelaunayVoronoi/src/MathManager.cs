/*
 * Scores every card in the deck editor's library by effect value over time and ranks the cards.
 * Pressing A points cardList_Original at the library list; pressing S then runs
 * MakeFilterList_Casttime, so A must come first. That method counts effect kinds and cast-time
 * buckets across the pool, and enumerates 9-bit split patterns of a 10-slot timeline to derive
 * effective cast times (convertTime) and overrun probabilities. It then builds dpsScore and
 * totalScore per card in successive passes (base effects, immunity, slow, waste, cancel, line
 * changes, charge), each pass reading what earlier passes wrote. LoadAmount and CastingFactor turn
 * conditions into probability multipliers from those pool statistics, and the final scores are
 * normalized against the top card into value_KJ and ranks.
 */
using System.Collections.Generic;
using UnityEngine;

public class MathManager : MonoBehaviour
{
    public DeckEdit deckEdit;
    /// <summary>
    /// The pool being scored; every per-card list below (dpsScore, totalScore, rankings) is
    /// appended one entry per card and indexed in step with this list.
    /// </summary>
    public List<Card> cardList_Original;

    /// <summary>
    /// Indexed by cast time 0 to 9, with slot 10 for any cast time of 10 or more; a true slot
    /// copies matching cards into cardList_Filtered, so it needs at least 11 entries.
    /// </summary>
    public List<bool> checkList_Casttime;

    /// <summary>
    /// dpsScore is a card's value divided by its effective cast time, scaled by its cast-condition
    /// odds; totalScore is its value over all castMany casts.
    /// </summary>
    public List<float> dpsScore;
    public List<float> totalScore;
    /// <summary>
    /// Scores divided by the best card's score, so the top card reads 1.
    /// </summary>
    public List<float> convertDpsScore;
    public List<float> convertTotalScore;

    /// <summary>
    /// Each entry counts how many other nonzero cards score strictly higher, so 0 is the best; -1
    /// marks cards whose totalScore is zero.
    /// </summary>
    public List<int> rankingDps;
    public List<int> rankingTotal;

    /// <summary>
    /// Rank by value_KJ, zero-based until the last step of MakeFilterList_Casttime adds 1, which
    /// also turns the -1 marker into 0.
    /// </summary>
    public List<int> rankingValue_KJ;

    /// <summary>
    /// Slot r holds the index of the card ranked r by value_KJ; a zero slot counts as free when
    /// cards are placed.
    /// </summary>
    public List<int> ranking;

    /// <summary>
    /// Index of a card holding the highest dpsScore or totalScore, used as the divisor for
    /// normalization.
    /// </summary>
    public int topRankingDpsIndex;
    public int topRankingTotalIndex;
    public int samecounter;
    /// <summary>
    /// Number of cards with nonzero totalScore; the population size for the charge inclusion odds.
    /// </summary>
    public int chargeCounter;

    /// <summary>
    /// Scratch state for decoding one 9-bit pattern into segment lengths.
    /// </summary>
    int tempi;
    int plusMany;
    int tempZeroCounterPlusMany;
    int temptimesum;
    int temptemptimesum;
    int OneMany_Temp;
    int tempTotalTime;

    /// <summary>
    /// Weights for immunity of cast time 1 and 2, indexed by the segment's start offset plus 1.
    /// </summary>
    public List<float> dmgImmune1;
    public List<float> dmgImmune2;
    /// <summary>
    /// Total weight of patterns whose last segment overruns the 10-slot window, indexed by overrun
    /// length; read up to index 10.
    /// </summary>
    public List<float> crossedDmgImmuneTime;

    /// <summary>
    /// Expected charge gain per cast-time slot; only slots 1 to 4 are accumulated, yet it is read
    /// by each card's clamped cast time.
    /// </summary>
    public List<float> tempChargeDpsScore;
    public float tempChargeTotalScore;
    /// <summary>
    /// Per-card rank by dpsScore*(1+convertTime), with -1 for zero-total cards.
    /// </summary>
    public List<int> chargeRanking;

    /// <summary>
    /// Chance a card sits in a charge window, rebuilt for each card.
    /// </summary>
    public float includedProp;
    float a;
    float b;
    /// <summary>
    /// Immunity multipliers for cast time 1 and 2, summed over overrun lengths 1 to 9.
    /// </summary>
    public float immuneDmgCoeff1;
    public float immuneDmgCoeff2;

    float tempScore = 0f;
    float tempTotalScore = 0f;
    float coeff = 0f;

    /// <summary>
    /// Pattern weight, the product of n over all segment lengths.
    /// </summary>
    float Up_Temp = 1f;
    float Down_Temp = 1f;

    /// <summary>
    /// wasteK and wasteT are raw counts of cards by castMany; wasteUp and wasteDown are their
    /// four-term power sums, and wasteP is their ratio.
    /// </summary>
    float wasteK;
    float wasteUp;
    float wasteDown;
    float wasteT;
    float wasteP;

    /// <summary>
    /// Pattern weights with and without overrun of the window; their ratio becomes crossedProp.
    /// </summary>
    float Up_crossed = 0f;
    float Down_Crossed = 0f;
    float ret = 1f;

    bool checkDmgCard = false;

    /// <summary>
    /// Summed damage, later divided by numberOfDmgCard to give the mean damage used for immunity
    /// value.
    /// </summary>
    public float dmgAvg;

    int numberOfDmgCard;
    int castTime1;
    int castTime2;
    
    /// <summary>
    /// Cards whose cast-time bucket is checked in checkList_Casttime; cleared at the start of each
    /// run.
    /// </summary>
    public List<Card> cardList_Filtered;

    public float avgTime;

    /// <summary>
    /// Card count used as the denominator of every pool proportion; starts at the full count and
    /// drops for C-type and Sub-concept cards.
    /// </summary>
    public int realNumberOfCard;
    /// <summary>
    /// Counts cards of tier 3.
    /// </summary>
    public int realNumberOfKindOfCard;
    /// <summary>
    /// Segment lengths of the current pattern; index 0 is the first segment, and 11 entries are
    /// assumed.
    /// </summary>
    public List<int> zeroCounter;
    /// <summary>
    /// Card count per cast-time bucket, 0 to 9 plus 10 for cast time 10 or more.
    /// </summary>
    public List<float> numberOfCasttime;
    /// <summary>
    /// Share of the pool per cast-time bucket, used as the probability a segment of that length is
    /// filled by one card.
    /// </summary>
    public List<float> n;
    /// <summary>
    /// Per segment length, weighted sums whose ratio gives the compression factor in convertTime.
    /// </summary>
    public List<float> numerator;
    public List<float> denominator;
    /// <summary>
    /// Effective cast time per clamped cast time; entries 0 and 1 are fixed at 1.
    /// </summary>
    public List<float> convertTime;
    public List<float> avgRealTime;
    /// <summary>
    /// Number of enumerated cases with nonzero weight; the divisor for cardExpected and
    /// crossedTimeProp.
    /// </summary>
    public int counter;
    public float cardExpected;

    /// <summary>
    /// Shared results of CastingFactor and LoadAmount; each call resets them before multiplying.
    /// </summary>
    float castingFctr = 1f;
    float conditionFactor = 1f;

    /// <summary>
    /// crossedTimeProp[t] is the share of cases overrunning to length t; crossedProp is the
    /// weighted share of all cases that overrun.
    /// </summary>
    public List<float> crossedTimeProp;
    public float crossedProp;

    /// <summary>
    /// Chance that at least one of four cards is of the given type.
    /// </summary>
    public float masteryA1Prop;
    public float masteryA2Prop;
    public float masteryA3Prop;
    public float masteryD1Prop;
    public float masteryD2Prop;
    public float masteryD3Prop;
    /// <summary>
    /// Share of the pool by card type.
    /// </summary>
    float A1Prop;
    float A2Prop;
    float A3Prop;
    float D1Prop;
    float D2Prop;
    float D3Prop;

    /// <summary>
    /// Pool counts during the first pass, then divided by realNumberOfCard into proportions.
    /// </summary>
    public float chargeProp;
    public float wasteProp;
    public float hasteProp;
    public float slowProp;
    public float strongProp;
    public float weakProp;
    /// <summary>
    /// Counts of haste and slow effects indexed by their amount; only amounts 1 to 9 go into
    /// hasteProp and slowProp.
    /// </summary>
    public List<float> hastePropList;
    public List<float> slowPropList;

    public float healProp;
    public float shieldProp;

    public float criDmgProp;
    public float criHealProp;

    public float lowHpProp;

    /// <summary>
    /// Count of cards by castMany, indexed 0 to 5, counted only for cast time under 10.
    /// </summary>
    public List<float> castManyCt;
    /// <summary>
    /// Share of other cards' totals lost to a waste effect of amount 1 or 2.
    /// </summary>
    public float waste1Total;
    public float waste2Total;
    public float cancelValue;

    /// <summary>
    /// Cards per type; later the divisors that turn the cancel sums into averages.
    /// </summary>
    public float a1Count;
    public float a2Count;
    public float a3Count;
    public float d1Count;
    public float d2Count;
    public float d3Count;
    /// <summary>
    /// Per type, first the summed per-cast totalScore, then its average; the value of cancelling
    /// one card of that type.
    /// </summary>
    public float cancelA1Count;
    public float cancelA2Count;
    public float cancelA3Count;
    public float cancelD1Count;
    public float cancelD2Count;
    public float cancelD3Count;
    /// <summary>
    /// Weighted sum and weight of a mixed card's cancel lines.
    /// </summary>
    public float cancelTempDown;
    public float cancelTempUp;

    int dpsPlusCounter;
    /// <summary>
    /// Average dps change when a card's cast time grows by the index, 1 to 9.
    /// </summary>
    public List<float> slowTimeDps;
    public List<float> hasteTimeDps;
    /// <summary>
    /// Blank line infos seen so far, used to map lineInfoList positions onto lineList positions.
    /// </summary>
    int blankCounter;

    // Start is called before the first frame update
    void Start()
    {
        // Integer arithmetic; for i = 3 this gives 3*4/2 + 3*7 = 6 + 21 = 27, and for i = 10 it
        // gives 55 + 0 = 55. avgRealTime needs at least 11 entries.
        deckEdit = GameSceneManager.instance.deckEdit;
        for(int i = 1; i<11; i++)
        {
            avgRealTime[i] = i*(i+1)/2 + i*(10-i);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A must be pressed before S, because the scoring reads cardList_Original.
        if (Input.GetKeyDown(KeyCode.A))
            GetOrigin();
        if (Input.GetKeyDown(KeyCode.S))
            MakeFilterList_Casttime();
    }

    void GetOrigin()
    {
        // List assignment shares the same list object, so cardList_Original and the library list
        // are one list, and value_KJ written later lands on the same Card objects.
        cardList_Original = deckEdit.cardList_Library;
    }

    /// <summary>
    /// Scales a line's amount by the product of the odds of all its conditions; a null list returns
    /// the raw amount and an empty list multiplies by 1. Example: Aimed plus HP with crossedProp
    /// 0.4 gives 0.4*0.35 = 0.14, so amount 10 becomes 1.4.
    /// </summary>
    float LoadAmount(Card tcard, List<Condition> cond)
    {
        if(cond == null){
            return tcard.amount;
        }

        conditionFactor = 1f;
        for(int i = 0; i < cond.Count; i++){
            if((cond[i] as Condition_Aimed) != null){
                conditionFactor *= crossedProp;
            }
            if((cond[i] as Condition_ExactTime) != null){
                conditionFactor *= (1f - crossedProp);
            }
            if((cond[i] as Condition_Crossing) != null){
                // Cast time is clamped to 9 and rounded so it indexes crossedTimeProp within 0 to
                // 9.
                conditionFactor *= (crossedTimeProp[Mathf.RoundToInt(Mathf.Min(tcard.castTime, 9))]);
            }
            if((cond[i] as Condition_HP) != null){
                conditionFactor *= 0.35f;
            }
            // Unlike CastingFactor, a mastery condition here scales by crossedProp, not by the
            // per-type mastery share.
            if((cond[i] as Condition_Mastery) != null){
                conditionFactor *= crossedProp;
            }
            if((cond[i] as Condition_CriticalDMG) != null){
                conditionFactor *= criDmgProp;
            }
            if((cond[i] as Condition_CriticalHeal) != null){
                conditionFactor *= criHealProp;
            }
            if((cond[i] as Condition_Healed) != null){
                conditionFactor *= healProp;
            }
            if((cond[i] as Condition_ShieldOn) != null){
                conditionFactor *= shieldProp;
            }
            if((cond[i] as Condition_Status) != null){
                if((cond[i] as Condition_Status).type == Status.StatusType.Charge){
                    conditionFactor *= chargeProp;
                }
                if((cond[i] as Condition_Status).type == Status.StatusType.Waste){
                    conditionFactor *= wasteProp;
                }
                if((cond[i] as Condition_Status).type == Status.StatusType.Haste){
                    conditionFactor *= hasteProp;
                }
                if((cond[i] as Condition_Status).type == Status.StatusType.Slow){
                    conditionFactor *= slowProp;
                }
                if((cond[i] as Condition_Status).type == Status.StatusType.Strong){
                    conditionFactor *= strongProp;
                }
                if((cond[i] as Condition_Status).type == Status.StatusType.Weak){
                    conditionFactor *= weakProp;
                }
            }
            // A condition that fires only when nothing hits makes the whole line worth zero.
            if((cond[i] as Condition_OnHit) != null){
                if((cond[i] as Condition_OnHit).isForNoHit){
                    conditionFactor *= 0f;
                }
            }
        }
        return tcard.amount * conditionFactor;
    }
    /// <summary>
    /// Odds that a card's single cast condition holds, taken from the pool statistics; a null
    /// condition leaves 1 before the Echo step. The result is kept in the shared field ret.
    /// </summary>
    float CastingFactor(Card thcard, Condition cond)
    {
        ret = 1f;
        if((cond as Condition_Aimed) != null){
            ret *= crossedProp;
        }
        if((cond as Condition_ExactTime) != null){
            ret *= (1f - crossedProp);
        }
        if((cond as Condition_HP) != null){
            ret *= 0.35f;
        }
        if((cond as Condition_Crossing) != null){
            ret *= (crossedTimeProp[Mathf.RoundToInt(Mathf.Min(thcard.castTime, 9))]);
        }
        // Mastery and Link conditions both scale by the chance that one of four cards is of the
        // named type.
        if((cond as Condition_Mastery) != null){
            if((cond as Condition_Mastery).type == CardType.A1){
                ret *= masteryA1Prop;
            }
            if((cond as Condition_Mastery).type == CardType.A2){
                ret *= masteryA2Prop;
            }
            if((cond as Condition_Mastery).type == CardType.A3){
                ret *= masteryA3Prop;
            }
            if((cond as Condition_Mastery).type == CardType.D1){
                ret *= masteryD1Prop;
            }
            if((cond as Condition_Mastery).type == CardType.D2){
                ret *= masteryD2Prop;
            }
            if((cond as Condition_Mastery).type == CardType.D3){
                ret *= masteryD3Prop;
            }
        }
        if((cond as Condition_Link) != null){
            if((cond as Condition_Link).type == CardType.A1){
                ret *= masteryA1Prop;
            }
            if((cond as Condition_Link).type == CardType.A2){
                ret *= masteryA2Prop;
            }
            if((cond as Condition_Link).type == CardType.A3){
                ret *= masteryA3Prop;
            }
            if((cond as Condition_Link).type == CardType.D1){
                ret *= masteryD1Prop;
            }
            if((cond as Condition_Link).type == CardType.D2){
                ret *= masteryD2Prop;
            }
            if((cond as Condition_Link).type == CardType.D3){
                ret *= masteryD3Prop;
            }
        }
        if((cond as Condition_CriticalDMG) != null){
            ret *= criDmgProp;
        }
        if((cond as Condition_CriticalHeal) != null){
            ret *= criHealProp;
        }
        if((cond as Condition_Healed) != null){
            ret *= healProp;
        }
        if((cond as Condition_ShieldOn) != null){
            ret *= shieldProp;
        }
        if((cond as Condition_Status) != null){
            if((cond as Condition_Status).type == Status.StatusType.Charge){
                    ret *= chargeProp;
                }
                if((cond as Condition_Status).type == Status.StatusType.Waste){
                    ret *= wasteProp;
                }
                if((cond as Condition_Status).type == Status.StatusType.Haste){
                    ret *= hasteProp;
                }
                if((cond as Condition_Status).type == Status.StatusType.Slow){
                    ret *= slowProp;
                }
                if((cond as Condition_Status).type == Status.StatusType.Strong){
                    ret *= strongProp;
                }
                if((cond as Condition_Status).type == Status.StatusType.Weak){
                    ret *= weakProp;
                }
        }
        if((cond as Condition_OnHit) != null){
            if((cond as Condition_OnHit).isForNoHit){
                ret *= 0f;
            }
        }
        // Each Echo tag multiplies by castMany. Example: castMany 3, one Echo tag and an Aimed
        // condition with crossedProp 0.5 give 0.5*3 = 1.5.
        for(int i = 0; i < thcard.tagList.Count; i++)
        {
            if(thcard.tagList[i] == CardTag.Echo){
                ret *= thcard.castMany;
            }
            else{
                continue;
            }
        }
        return ret;
    }

    /// <summary>
    /// Sign for an effect's direction: true gives -1, so damage to the owner, or heal, shield or
    /// Strong aimed at the target, counts against the card.
    /// </summary>
    float OppositeWorking(bool bo){
        if(bo == true){
            return -1f;
        }
        return 1f;
    }
    /// <summary>
    /// Needs GetOrigin first and fresh component state, because counters and sums are accumulated
    /// and per-card lists are appended, not reset. The inspector lists (n, convertTime, numerator,
    /// zeroCounter and others) need enough preset entries for the indices used.
    /// </summary>
    void MakeFilterList_Casttime()
    {
        cardList_Filtered.Clear();
        avgTime = 0;
        // C-type cards are removed from the denominator up front; the main loop still gives them
        // list entries.
        realNumberOfCard = cardList_Original.Count;
        for (int i = 0; i < cardList_Original.Count; i++)
        {
            if(cardList_Original[i].cardType == CardType.C)
            {
                realNumberOfCard--;
                Debug.Log(realNumberOfCard);
            }
        }
        realNumberOfKindOfCard = 0;

        // Every card gets its score and ranking entries before any skip, so list indices stay
        // aligned with cardList_Original.
        for (int i = 0; i < cardList_Original.Count; i++)
        {
            dpsScore.Add(0);
            totalScore.Add(0);
            convertDpsScore.Add(0);
            convertTotalScore.Add(0);

            rankingDps.Add(0);
            rankingTotal.Add(0);

            rankingValue_KJ.Add(0);

            // Sub-concept cards are left out of the pool counts and proportions but keep their
            // zeroed list slots.
            if(CardManager.instance.cardSheet_Original.dataArray[cardList_Original[i].cardIndex].CONCEPTTYPE == ConceptType.Sub)
            {
                realNumberOfCard--;
                continue;
            }

            if(cardList_Original[i].cardType == CardType.A1) a1Count+=1;
            if(cardList_Original[i].cardType == CardType.A2) a2Count+=1;
            if(cardList_Original[i].cardType == CardType.A3) a3Count+=1;
            if(cardList_Original[i].cardType == CardType.D1) d1Count+=1;
            if(cardList_Original[i].cardType == CardType.D2) d2Count+=1;
            if(cardList_Original[i].cardType == CardType.D3) d3Count+=1;

            // Tier-3 cards are tallied here, after the Sub skip.
            if(cardList_Original[i].tier == 3) realNumberOfKindOfCard+=1;

            if(cardList_Original[i].cardType == CardType.C){
                continue;
            }
            // Plain cards are counted by their own subclass; mixed cards are counted once per line
            // in lineList, so one card can add to several counters.
            if(cardList_Original[i].isMixed == false){
                if((cardList_Original[i] as Damage) != null){
                    // Amounts above 9 are counted toward the critical-damage share; heals above 9
                    // likewise count toward the critical-heal share.
                    if(cardList_Original[i].amount > 9){
                        criDmgProp+=1;
                    }
                }
                if((cardList_Original[i] as Heal) != null){
                    healProp+=1;
                    if(cardList_Original[i].amount > 9){
                    criHealProp+=1;
                    }
                }
                if((cardList_Original[i] as Shield) != null){
                    shieldProp+=1;
                }
                if((cardList_Original[i] as Status) != null){
                    if((cardList_Original[i] as Status).statusType == Status.StatusType.Charge){
                        chargeProp+=1;
                    }
                    if((cardList_Original[i] as Status).statusType == Status.StatusType.Waste){
                        wasteProp+=1;
                    }
                    if((cardList_Original[i] as Status).statusType == Status.StatusType.Slow){
                        // The status amount is used as the index, so it must lie inside
                        // slowPropList (and hastePropList below).
                        slowPropList[cardList_Original[i].amount]++;
                    }
                    if((cardList_Original[i] as Status).statusType == Status.StatusType.Haste){
                        hastePropList[cardList_Original[i].amount]++;
                    }
                    if((cardList_Original[i] as Status).statusType == Status.StatusType.Weak){
                        weakProp+=1;
                    }
                    if((cardList_Original[i] as Status).statusType == Status.StatusType.Strong){
                        strongProp+=1;
                    }
                }
            }else{
                for(int j = 0; j < cardList_Original[i].lineList.Count; j++){
                    if((cardList_Original[i].lineList[j].card as Damage) != null){
                        if(cardList_Original[i].lineList[j].card.amount > 9){
                            criDmgProp+=1;
                        }
                    }
                if((cardList_Original[i].lineList[j].card as Heal) != null){
                    healProp+=1;
                    if(cardList_Original[i].lineList[j].card.amount > 9){
                    criHealProp+=1;
                    }
                }
                    if((cardList_Original[i].lineList[j].card as Shield) != null){
                        shieldProp+=1;
                    }
                    if((cardList_Original[i].lineList[j].card as Status) != null){
                        if((cardList_Original[i].lineList[j].card as Status).statusType == Status.StatusType.Charge){
                            chargeProp+=1;
                        }
                        if((cardList_Original[i].lineList[j].card as Status).statusType == Status.StatusType.Waste){
                            wasteProp+=1;
                        }
                        if((cardList_Original[i].lineList[j].card as Status).statusType == Status.StatusType.Slow){
                            slowPropList[cardList_Original[i].lineList[j].card.amount]++;
                        }
                        if((cardList_Original[i].lineList[j].card as Status).statusType == Status.StatusType.Haste){
                            hastePropList[cardList_Original[i].lineList[j].card.amount]++;
                        }
                        if((cardList_Original[i].lineList[j].card as Status).statusType == Status.StatusType.Weak){
                            weakProp+=1;
                        }
                        if((cardList_Original[i].lineList[j].card as Status).statusType == Status.StatusType.Strong){
                            strongProp+=1;
                        }
                    }
                }
            }
            // Cast times of 10 or more share bucket 10 and are left out of castManyCt.
            if(cardList_Original[i].castTime >= 10)
            {
                if(checkList_Casttime[10])
                {
                    cardList_Filtered.Add(cardList_Original[i]);
                }
                numberOfCasttime[10]++;
                avgTime += cardList_Original[i].castTime;
            }
            else{
                // castMany must lie within castManyCt's range.
                castManyCt[cardList_Original[i].castMany]++;
                numberOfCasttime[cardList_Original[i].castTime]++;
                if(checkList_Casttime[cardList_Original[i].castTime])
                {
                    cardList_Filtered.Add(cardList_Original[i]);
                }
                // Zero-cast-time cards are counted in bucket 0 but add nothing to avgTime.
                if(cardList_Original[i].castTime == 0){
                    continue;
                }
                avgTime += cardList_Original[i].castTime;
            }
        }
        // Counts become shares of the pool.
        criDmgProp /= realNumberOfCard;
        healProp /= realNumberOfCard;
        criHealProp /= realNumberOfCard;
        shieldProp /= realNumberOfCard;
        chargeProp /= realNumberOfCard;
        wasteProp /= realNumberOfCard;
        // Haste and slow shares sum the amount buckets 1 to 9 only.
        hasteProp = (hastePropList[1] + hastePropList[2] + hastePropList[3] + hastePropList[4] + hastePropList[5] + hastePropList[6] + hastePropList[7] + hastePropList[8] + hastePropList[9])/realNumberOfCard;
        slowProp = (slowPropList[1] + slowPropList[2] + slowPropList[3] + slowPropList[4] + slowPropList[5] + slowPropList[6] + slowPropList[7] + slowPropList[8] + slowPropList[9])/realNumberOfCard;
        strongProp /= realNumberOfCard;
        weakProp /= realNumberOfCard;

        // wasteK counts cards cast 2 to 5 times and wasteT counts cards cast 1 to 5 times, both as
        // raw counts.
        wasteK = castManyCt[2] + castManyCt[3] + castManyCt[4] + castManyCt[5];
        // x(1-x^4)/(1-x) equals x+x^2+x^3+x^4; for wasteK = 2 it is 2*(-15)/(-1) = 30 = 2+4+8+16.
        wasteUp = wasteK * (1-Mathf.Pow(wasteK, 4))/ (1-wasteK);
        wasteT = castManyCt[1] + castManyCt[2] + castManyCt[3] + castManyCt[4] + castManyCt[5];
        wasteDown = wasteT * (1- Mathf.Pow(wasteT, 4))/(1 - wasteT);
        wasteP = wasteUp / wasteDown;


        avgTime /= realNumberOfCard;
        // n[i] is the share of cards in cast-time bucket i; crossedTimeProp gets its 11 zeroed
        // slots here, and n[0] is then forced to 1.
        for(int i = 0; i < 11; i++)
        {
            n[i] = numberOfCasttime[i] / realNumberOfCard;
            crossedTimeProp.Add(0);
        }
        //이중 반복문.
        n[0] = 1f;
        // Each i from 1 to 511 is a 9-bit pattern over a 10-slot timeline: slot 0 starts the first
        // segment, a 0 bit extends the current segment and a 1 bit starts a new one, so the
        // segment lengths sum to 10. At least one bit is set, so there are always two or more
        // segments.
        for(int i = 1; i < 512; i++)
        {
            tempi = i;
            // The first segment always starts with length 1 from slot 0.
            zeroCounter[0] = 1;
            zeroCounter[1] = 0;
            zeroCounter[2] = 0;
            zeroCounter[3] = 0;
            zeroCounter[4] = 0;
            zeroCounter[5] = 0;
            zeroCounter[6] = 0;
            zeroCounter[7] = 0;
            zeroCounter[8] = 0;
            zeroCounter[9] = 0;
            zeroCounter[10] = 0;
            plusMany = 0;
            temptimesum = 0;
            OneMany_Temp = 0;
            // Bits are read from high to low. Example i = 5 (000000101): six zeros extend segment
            // 0 to 7, bit 2 opens segment 1, bit 1 extends it to 2 and bit 0 opens segment 2,
            // giving lengths 7, 2, 1.
            for(int j = 8; j > -1; j--)
            {
                if(tempi < Mathf.Pow(2, j))
                {
                    zeroCounter[plusMany]++;
                }                
                else
                {
                    plusMany++;
                    zeroCounter[plusMany]++;
                    tempi -= Mathf.RoundToInt(Mathf.Pow(2, j));
                }
            }
            // Counts the segments of length 1 in the pattern.
            for(int j = 0; j < (plusMany+1); j++){
                if(zeroCounter[j] == 1){
                    OneMany_Temp++;
                }
            }
            // L is the last segment's length inside the window.
            tempZeroCounterPlusMany = zeroCounter[plusMany];
            // The last segment is stretched from L up to 9, modelling a last card whose cast time
            // runs past the window; any j greater than L is an overrun case.
            for(int j = tempZeroCounterPlusMany; j < 10; j++)
            {
                // Adds the segment count, later averaged over counter.
                cardExpected += plusMany + 1;
                zeroCounter[plusMany] = j;
                Up_Temp = 1f;
                Down_Temp = 1f;
                // Case weight is the product of each segment length's pool share.
                for(int z = 0; z < (plusMany+1); z++){
                    Up_Temp *= n[zeroCounter[z]];
                    Down_Temp *= n[zeroCounter[z]];
                }
                if(Up_Temp != 0){
                    counter++;
                }
                Down_Crossed += Down_Temp;

                if(j > tempZeroCounterPlusMany){
                    Up_crossed += Up_Temp; 
                }
                for(int k = 0; k < (plusMany+1); k++)
                {
                    float otherN = 1f;
                    for(int z = 0; z < (plusMany+1); z++){
                        if(z != k) otherN *= n[zeroCounter[z]];
                    }
                    // Per segment length, the weight of the other segments times
                    // (10-ones)/(10-ones+overrun); with no overrun the ratio is 1. Example: 2 ones
                    // and overrun 2 give 8/10 = 0.8.
                    numerator[zeroCounter[k]] += (otherN * (10-OneMany_Temp)/(10- OneMany_Temp + j - tempZeroCounterPlusMany));
                    denominator[zeroCounter[k]] += otherN;
                }
                // A last segment of length 1 counts only at j = 1, the first step when L is 1; it
                // is dropped from the length-1 count for the longer overrun steps.
                if(zeroCounter[plusMany] == 1){
                    OneMany_Temp--;
                }
                if(j > tempZeroCounterPlusMany){
                    crossedTimeProp[j] += 1;
                }
                if(j > tempZeroCounterPlusMany){
                    // Overrun weight is binned by overrun length j-L, 1 to 8.
                    crossedDmgImmuneTime[(j - tempZeroCounterPlusMany)] += Up_Temp;
                }
                //immune basic time 
                for(int k = 0; k < (plusMany+1); k++){
                    // For each length-1 or length-2 segment, its start offset is the sum of the
                    // lengths before it.
                    tempTotalTime = 0;
                    if(zeroCounter[k] == 1){
                        for(int m = 0; m < k; m++){
                            tempTotalTime += zeroCounter[m];
                        }
                        // Weight spread over the length-1 cards; n[1]*realNumberOfCard equals the
                        // number of cast-time-1 cards.
                        dmgImmune1[tempTotalTime+1] += Up_Temp / (n[1] * realNumberOfCard);
                    }
                    if(zeroCounter[k] == 2){
                        for(int m = 0; m < k; m++){
                            tempTotalTime += zeroCounter[m];
                        }
                        dmgImmune2[tempTotalTime+1] += Up_Temp / (n[2] * realNumberOfCard);
                    }
                }
            }
        }
        cardExpected /= counter;
        // Share of total pattern weight coming from overrun cases.
        crossedProp = Up_crossed / Down_Crossed;
        A1Prop = a1Count/realNumberOfCard;
        A2Prop = a2Count/realNumberOfCard;
        A3Prop = a3Count/realNumberOfCard;
        D1Prop = d1Count/realNumberOfCard;
        D2Prop = d2Count/realNumberOfCard;
        D3Prop = d3Count/realNumberOfCard;

        lowHpProp = 0.35f;

        // Chance that at least one of four cards is of the type; for a 0.25 share, 1-0.75^4 =
        // 1-0.316 = 0.684.
        masteryA1Prop = 1 - Mathf.Pow((1-A1Prop),4f);
        masteryA2Prop = 1 - Mathf.Pow((1-A2Prop),4f);
        masteryA3Prop = 1 - Mathf.Pow((1-A3Prop),4f);
        masteryD1Prop = 1 - Mathf.Pow((1-D1Prop),4f);
        masteryD2Prop = 1 - Mathf.Pow((1-D2Prop),4f);
        masteryD3Prop = 1 - Mathf.Pow((1-D3Prop),4f);

        //convertTime Matrix
        for(int i = 2; i < 11; i++)
        {
            // Effective cast time is the length times its weighted compression ratio; slots 2 to
            // 10 are filled here, and the overrun counts become shares.
            convertTime[i] = (i*numerator[i])/denominator[i];
            crossedTimeProp[i] /= counter;
        }
        convertTime[1] = 1f;
        convertTime[0] = 1f;

        // First scoring pass: base value of each active card from its damage, heal, shield and
        // Strong/Weak effects. Passive, tier -1, C-type and Memory-concept cards are skipped and
        // keep zero scores.
        for(int i = 0; i < cardList_Original.Count; i++)
        {
            tempScore = 0f;
            tempTotalScore = 0f;
            checkDmgCard = false;
            // Cast time is clamped to 9 because convertTime and slowTimeDps are read by it.
            castTime1 = Mathf.RoundToInt(Mathf.Min(cardList_Original[i].castTime, 9));
            if(cardList_Original[i].passiveType != Card.PassiveType.No){
                continue;
            }
            if(cardList_Original[i].tier == -1){
                continue;
            }
            if(cardList_Original[i].cardType == CardType.C){
                continue;
            }
            if(CardManager.instance.cardSheet_Original.dataArray[cardList_Original[i].cardIndex].CONCEPTTYPE == ConceptType.Memory){
                continue;
            }


            // The cast-condition odds scale dpsScore but not totalScore.
            castingFctr = CastingFactor(cardList_Original[i], cardList_Original[i].castCondition);
            if(cardList_Original[i].isMixed == false){
                
                if((cardList_Original[i] as Damage) != null)
                {
                    // Plain damage uses the raw amount, while mixed lines go through LoadAmount
                    // and their line conditions.
                    tempScore += (cardList_Original[i].amount) * OppositeWorking((cardList_Original[i] as Damage).toOwner);
                    checkDmgCard = true;
                    // Lifesteal counts its amount twice, in both the score and dmgAvg.
                    if((cardList_Original[i] as Damage).damageType == Damage.DamageType.Lifesteal){
                    tempScore += (cardList_Original[i].amount);
                    dmgAvg += (cardList_Original[i].amount);
                    }
                    numberOfDmgCard++;
                    dmgAvg += (cardList_Original[i].amount);
                }
                if((cardList_Original[i] as Shield) != null)
                {
                    tempScore += (cardList_Original[i].amount) * OppositeWorking((cardList_Original[i] as Shield).toTarget);
                }
                if((cardList_Original[i] as Heal) != null)
                {
                    tempScore += (cardList_Original[i].amount) * OppositeWorking((cardList_Original[i] as Heal).toTarget);
                }
                if((cardList_Original[i] as Status) != null)
                {
                    // Haste on the owner shortens the cast time used for dps by its amount, with a
                    // floor of 1. Example: cast time 5 with haste 2 reads convertTime[3].
                    if((cardList_Original[i] as Status).statusType == Status.StatusType.Haste && (cardList_Original[i] as Status).toOwner)
                    {
                        if(cardList_Original[i].castTime > cardList_Original[i].amount){
                            castTime1 = Mathf.RoundToInt(Mathf.Min(cardList_Original[i].castTime - cardList_Original[i].amount, 9));
                        }else{
                            castTime1 = 1;
                        }
                    }
                    if((cardList_Original[i] as Status).statusType == Status.StatusType.Strong)
                    {
                        tempScore += (cardList_Original[i].amount) * OppositeWorking((cardList_Original[i] as Status).toTarget);
                    }
                    if((cardList_Original[i] as Status).statusType == Status.StatusType.Weak)
                    {
                        tempScore -= (cardList_Original[i].amount) * OppositeWorking((cardList_Original[i] as Status).toTarget);
                    }
                }
    
                // Example: value 6 with convertTime[3] of 2.5 and odds 1 gives dps 2.4; with
                // castMany 2 the total is 12.
                dpsScore[i] =  tempScore / convertTime[castTime1] * castingFctr;
                totalScore[i] = tempScore * cardList_Original[i].castMany ;
                if(dpsScore[i] >0){
                    dpsPlusCounter++;
                }
                // slowTimeDps[d] gathers the dps change if this card's cast time grew by d.
                // Overruns past 9 use convertTime[9]; for cast time 4, d = 5 to 9 use slot 9 and d
                // = 1 to 4 use slots 5 to 8.
                for(int j = (9-castTime1); j < 10; j++){
                    slowTimeDps[j] += tempScore * (1/convertTime[9] - 1/convertTime[castTime1]) ; 
                }
                for(int j = 1; j < (9-castTime1); j++){
                    slowTimeDps[j] += tempScore * (1/convertTime[j+castTime1] - 1/convertTime[castTime1]) ; 
                }
            }else{
                // Each line's amount is scaled by its own conditions through LoadAmount, and
                // signed damage is added to dmgAvg.
                for(int j = 0; j < cardList_Original[i].lineList.Count; j++){

                    if((cardList_Original[i].lineList[j].card as Damage) != null)
                    {
                        checkDmgCard = true;
                        tempScore += LoadAmount(cardList_Original[i].lineList[j].card, cardList_Original[i].lineList[j].conditionList) * OppositeWorking((cardList_Original[i].lineList[j].card as Damage).toOwner);
                        dmgAvg += LoadAmount(cardList_Original[i].lineList[j].card, cardList_Original[i].lineList[j].conditionList) * OppositeWorking((cardList_Original[i].lineList[j].card as Damage).toOwner);
                        if((cardList_Original[i].lineList[j].card as Damage).damageType == Damage.DamageType.Lifesteal){
                            tempScore += LoadAmount(cardList_Original[i].lineList[j].card, cardList_Original[i].lineList[j].conditionList) * OppositeWorking((cardList_Original[i].lineList[j].card as Damage).toOwner);
                            dmgAvg += LoadAmount(cardList_Original[i].lineList[j].card, cardList_Original[i].lineList[j].conditionList) * OppositeWorking((cardList_Original[i].lineList[j].card as Damage).toOwner);
                        }
                    }
                    if((cardList_Original[i].lineList[j].card as Shield) != null)
                    {
                        tempScore += LoadAmount(cardList_Original[i].lineList[j].card, cardList_Original[i].lineList[j].conditionList) * OppositeWorking((cardList_Original[i].lineList[j].card as Shield).toTarget);
                    }
                    if((cardList_Original[i].lineList[j].card as Heal) != null)
                    {
                        tempScore += LoadAmount(cardList_Original[i].lineList[j].card, cardList_Original[i].lineList[j].conditionList) * OppositeWorking((cardList_Original[i].lineList[j].card as Heal).toTarget);
                    }
                    if((cardList_Original[i].lineList[j].card as Status) != null)
                    {
                        if((cardList_Original[i].lineList[j].card as Status).statusType == Status.StatusType.Haste && (cardList_Original[i].lineList[j].card as Status).toOwner)
                        {
                            if(cardList_Original[i].castTime > cardList_Original[i].lineList[j].card.amount)
                            {
                            castTime1 = Mathf.RoundToInt(Mathf.Min(cardList_Original[i].castTime - cardList_Original[i].lineList[j].card.amount, 9));
                            }
                            else{
                            castTime1 = 1;
                            }
                        }
                        if((cardList_Original[i].lineList[j].card as Status).statusType == Status.StatusType.Strong)
                        {
                            tempScore += LoadAmount(cardList_Original[i].lineList[j].card, cardList_Original[i].lineList[j].conditionList) * OppositeWorking((cardList_Original[i].lineList[j].card as Status).toTarget);
                        }
                        if((cardList_Original[i].lineList[j].card as Status).statusType == Status.StatusType.Weak)
                        {
                            tempScore -= LoadAmount(cardList_Original[i].lineList[j].card, cardList_Original[i].lineList[j].conditionList) * OppositeWorking((cardList_Original[i].lineList[j].card as Status).toTarget);
                        }
                    }
                }
                // A mixed card with any damage line counts once toward the damage-card average.
                if(checkDmgCard){
                    numberOfDmgCard++;
                }
                dpsScore[i] =  tempScore / convertTime[castTime1] * castingFctr;
                totalScore[i] = tempScore * cardList_Original[i].castMany ;
                if(dpsScore[i] >0){
                    dpsPlusCounter++;
                }
                for(int j = (9-castTime1); j < 10; j++){
                    slowTimeDps[j] += tempScore * (1/convertTime[9] - 1/convertTime[castTime1]) ; 
                }
                for(int j = 1; j < (9-castTime1); j++){
                    slowTimeDps[j] += tempScore * (1/convertTime[j+castTime1] - 1/convertTime[castTime1]) ; 
                }
            }

        }
        
        // Turns slowTimeDps into a pool average and sums the immunity ratios over overrun lengths;
        // zero denominators are skipped.
        for(int i = 1; i < 10; i++)
        {
            slowTimeDps[i] /= realNumberOfCard;
            if(crossedDmgImmuneTime[i] != 0) immuneDmgCoeff1 += dmgImmune1[i] / crossedDmgImmuneTime[i];
            // Length-2 immunity is compared against overruns of i and i+1, so crossedDmgImmuneTime
            // needs index 10.
            if((crossedDmgImmuneTime[i+1] + crossedDmgImmuneTime[i]) != 0) immuneDmgCoeff2 += dmgImmune2[i] / (crossedDmgImmuneTime[i+1] + crossedDmgImmuneTime[i]);
        }

        dmgAvg /= numberOfDmgCard;
        // Immunity pass: only cast times 1 and 2 gain value, equal to mean damage times overrun
        // share times the matching coefficient.
        for(int i = 0; i < cardList_Original.Count; i++){
            tempScore = 0f;
            tempTotalScore = 0f;
            castingFctr = CastingFactor(cardList_Original[i], cardList_Original[i].castCondition);
            if(cardList_Original[i].passiveType != Card.PassiveType.No){
                continue;
            }
            if(cardList_Original[i].tier == -1){
                continue;
            }
            if(cardList_Original[i].cardType == CardType.C){
                continue;
            }
            if(CardManager.instance.cardSheet_Original.dataArray[cardList_Original[i].cardIndex].CONCEPTTYPE == ConceptType.Memory){
                continue;
            }
            if(cardList_Original[i].isMixed == false){
                if((cardList_Original[i] as Immune) != null)
                {
                    if(cardList_Original[i].castTime == 1)
                    {
                        dpsScore[i] += dmgAvg * castingFctr
                         * crossedProp * immuneDmgCoeff1 / convertTime[cardList_Original[i].castTime];
                        totalScore[i] += dmgAvg * crossedProp
                        * immuneDmgCoeff1 * cardList_Original[i].castMany;
                    }
                    if(cardList_Original[i].castTime == 2)
                    {
                        dpsScore[i] += dmgAvg * castingFctr
                         * crossedProp * immuneDmgCoeff2 / convertTime[cardList_Original[i].castTime];
                        totalScore[i] += dmgAvg * crossedProp
                        * immuneDmgCoeff2 * cardList_Original[i].castMany;
                    }
                }
            }else{
                for(int j = 0; j < cardList_Original[i].lineList.Count; j++)
                {
                    if((cardList_Original[i].lineList[j].card as Immune) != null)
                    {
                        if(cardList_Original[i].castTime == 1)
                        {
                            dpsScore[i] += dmgAvg * castingFctr
                            * crossedProp * immuneDmgCoeff1 / convertTime[cardList_Original[i].castTime];
                            totalScore[i] += dmgAvg * crossedProp
                            * immuneDmgCoeff1 * cardList_Original[i].castMany;
                        }
                        if(cardList_Original[i].castTime == 2)
                        {
                            dpsScore[i] += dmgAvg * castingFctr
                            * crossedProp * immuneDmgCoeff2 / convertTime[cardList_Original[i].castTime];
                            totalScore[i] += dmgAvg * crossedProp
                            * immuneDmgCoeff2 * cardList_Original[i].castMany;
                        }
                    }
                }
            }
            // Cards at list indices 767 to 770 have both scores divided by 5.
            if(i > 766 && i < 771){
                dpsScore[i] /= 5f;
                totalScore[i] /= 5f;
            }
        }

        // Slow on the owner adds the pool-average dps change for its amount, so the amount must
        // lie within slowTimeDps.
        for(int i = 0; i < cardList_Original.Count; i++){
            castingFctr = CastingFactor(cardList_Original[i], cardList_Original[i].castCondition);
            if(cardList_Original[i].passiveType != Card.PassiveType.No){
                continue;
            }
            if(cardList_Original[i].tier == -1){
                continue;
            }
            if(cardList_Original[i].cardType == CardType.C){
                continue;
            }
            if(CardManager.instance.cardSheet_Original.dataArray[cardList_Original[i].cardIndex].CONCEPTTYPE == ConceptType.Memory){
                continue;
            }
            if(cardList_Original[i].isMixed == false){
                if((cardList_Original[i] as Status) != null && (cardList_Original[i] as Status).statusType == Status.StatusType.Slow && (cardList_Original[i] as Status).toOwner)
                {
                    dpsScore[i] += slowTimeDps[cardList_Original[i].amount]*castingFctr;
                }
            }else{
                    for(int j = 0; j < cardList_Original[i].lineList.Count; j++)
                    {
                        if((cardList_Original[i].lineList[j].card as Status) != null && (cardList_Original[i].lineList[j].card as Status).statusType == Status.StatusType.Slow && (cardList_Original[i].lineList[j].card as Status).toOwner)
                        {
                            dpsScore[i] += slowTimeDps[cardList_Original[i].lineList[j].card.amount]*castingFctr;
                        }
                    }
            }
        }

        // Collects the share of other cards' totals that a waste effect of amount 1 or 2 removes.
        // For castMany m, the two shares are (m-1)/m^2 and (2m-3)/m^2, for example 2/9 and 3/9 at
        // m = 3.
        for(int i = 0; i < cardList_Original.Count; i++)
       {
           if(cardList_Original[i].cardType == CardType.C)
           {
               continue;
           }
           if(CardManager.instance.cardSheet_Original.dataArray[cardList_Original[i].cardIndex].CONCEPTTYPE == ConceptType.Memory){
                continue;
            }
            if(cardList_Original[i].castMany == 2)
            {
                waste1Total += totalScore[i] / 4;
                waste2Total += totalScore[i] / 4;
            }
            if(cardList_Original[i].castMany == 3)
            {
                waste1Total += totalScore[i] * 2 / 9;
                waste2Total += totalScore[i] * 3 / 9;
            }
            if(cardList_Original[i].castMany == 4)
            {
                waste1Total += totalScore[i] * 3 / 16;
                waste2Total += totalScore[i] * 5 / 16;
            }
            if(cardList_Original[i].castMany == 5)
            {
                waste1Total += totalScore[i] * 4 / 25;
                waste2Total += totalScore[i] * 7 / 25;
           }
       }

       // Scales both sums by the four-term power-sum ratio over the count of repeat-cast cards.
       waste1Total *= wasteP/wasteT;
       waste2Total *= wasteP/wasteT;

       // Waste pass on totalScore only, then per-type sums of per-cast value for cancel; castMany
       // 0 is skipped, which keeps the division below defined.
       for(int i = 0; i < cardList_Original.Count; i++)
        {
            if(cardList_Original[i].passiveType != Card.PassiveType.No)
            {
                continue;
            }
            if(cardList_Original[i].tier == -1)
            {
                continue;
            }
            if(cardList_Original[i].castMany == 0)
            {
                continue;
            }
            if(cardList_Original[i].cardType == CardType.C)
            {
                continue;
            }
            if(CardManager.instance.cardSheet_Original.dataArray[cardList_Original[i].cardIndex].CONCEPTTYPE == ConceptType.Memory){
                continue;
            }
            castingFctr = CastingFactor(cardList_Original[i], cardList_Original[i].castCondition);
            if(cardList_Original[i].isMixed == false){

                // A waste aimed at the opponent lowers the opponent's casts, so the subtraction of
                // a negative sign raises this card's total.
                if((cardList_Original[i] as Status) != null && (cardList_Original[i] as Status).statusType == Status.StatusType.Waste)
                {
                    if(cardList_Original[i].amount == 1){
                        totalScore[i] -= waste1Total * cardList_Original[i].castMany * OppositeWorking((cardList_Original[i] as Status).toTarget);
                    }
                    if(cardList_Original[i].amount == 2){
                        totalScore[i] -= waste2Total * cardList_Original[i].castMany * OppositeWorking((cardList_Original[i] as Status).toTarget);
                    }
                }
            }else{
                for(int j = 0; j<cardList_Original[i].lineList.Count; j++)
                {
                    if((cardList_Original[i].lineList[j].card as Status) != null && (cardList_Original[i].lineList[j].card as Status).statusType == Status.StatusType.Waste)
                    {
                        if(cardList_Original[i].lineList[j].card.amount == 1){
                            totalScore[i] -= waste1Total * cardList_Original[i].castMany * OppositeWorking((cardList_Original[i].lineList[j].card as Status).toTarget);
                        }
                        if(cardList_Original[i].lineList[j].card.amount == 2){
                            totalScore[i] -= waste2Total * cardList_Original[i].castMany * OppositeWorking((cardList_Original[i].lineList[j].card as Status).toTarget);
                        }
                    }

                }
            }
            if(cardList_Original[i].cardType == CardType.A1)
            {
                cancelA1Count += totalScore[i] / cardList_Original[i].castMany;
            }
            if(cardList_Original[i].cardType == CardType.A2)
            {
                cancelA2Count += totalScore[i] / cardList_Original[i].castMany;
            }
            if(cardList_Original[i].cardType == CardType.A3)
            {
                cancelA3Count += totalScore[i] / cardList_Original[i].castMany;
            }
            if(cardList_Original[i].cardType == CardType.D1)
            {
                cancelD1Count += totalScore[i] / cardList_Original[i].castMany;
            }
            if(cardList_Original[i].cardType == CardType.D2)
            {
                cancelD2Count += totalScore[i] / cardList_Original[i].castMany;
            }
            if(cardList_Original[i].cardType == CardType.D3)
            {
                cancelD3Count += totalScore[i] / cardList_Original[i].castMany;
            }
        }
        // Per-type average value of one cast, then cancelValue weights these averages by type
        // share.
        cancelA1Count /= a1Count;
        cancelA2Count /= a2Count;
        cancelA3Count /= a3Count;
        cancelD1Count /= d1Count;
        cancelD2Count /= d2Count;
        cancelD3Count /= d3Count;
        cancelValue = cancelA1Count * A1Prop + cancelA2Count * A2Prop + cancelA3Count * A3Prop + cancelD1Count * D1Prop + cancelD2Count * D2Prop + cancelD3Count * D3Prop;
        
        // Cancel pass: a cancel card gains the value of the cast it removes. A specific type uses
        // that type's average, and a Null target uses the pool-weighted cancelValue.
        for(int i = 0; i < cardList_Original.Count; i++){
            tempScore = 0f;
            cancelTempUp = 0f;
            cancelTempDown = 0f;
            castingFctr = CastingFactor(cardList_Original[i],cardList_Original[i].castCondition);
            castTime1 = Mathf.Min(cardList_Original[i].castTime, 9);
            if(cardList_Original[i].passiveType != Card.PassiveType.No){
                continue;
            }
            if(cardList_Original[i].tier == -1){
                continue;
            }
            if(cardList_Original[i].cardType == CardType.C){
                continue;
            }
            if(CardManager.instance.cardSheet_Original.dataArray[cardList_Original[i].cardIndex].CONCEPTTYPE == ConceptType.Memory){
                continue;
            }
            if(cardList_Original[i].isMixed == false){
                if((cardList_Original[i] as Cancel) != null)
                {
                    if((cardList_Original[i] as Cancel).targetType == CardType.A1)
                    {
                        tempScore += cancelA1Count;
                    }
                    if((cardList_Original[i] as Cancel).targetType == CardType.A2)
                    {
                        tempScore += cancelA2Count;
                    }
                    if((cardList_Original[i] as Cancel).targetType == CardType.A3)
                    {
                        tempScore += cancelA3Count;
                    }
                    if((cardList_Original[i] as Cancel).targetType == CardType.D1)
                    {
                        tempScore += cancelD1Count;
                    }
                    if((cardList_Original[i] as Cancel).targetType == CardType.D2)
                    {
                        tempScore += cancelD2Count;
                    }
                    if((cardList_Original[i] as Cancel).targetType == CardType.D3)
                    {
                        tempScore += cancelD3Count;
                    }
                    if((cardList_Original[i] as Cancel).targetType == CardType.Null)
                    {
                        tempScore += cancelValue;
                    }
                }
            }else{
                // A mixed card averages its typed cancel lines by type share. Example: A1 (share
                // 0.2, value 6) and D1 (share 0.1, value 3) give (1.2+0.3)/0.3 = 5. Null lines add
                // cancelValue on top.
                for(int j = 0; j < cardList_Original[i].lineList.Count; j++)
                {
                    if((cardList_Original[i].lineList[j].card as Cancel) != null)
                    {
                        if((cardList_Original[i].lineList[j].card as Cancel).targetType == CardType.A1)
                        {
                            cancelTempUp += cancelA1Count * A1Prop;
                            cancelTempDown += A1Prop;
                        }
                        if((cardList_Original[i].lineList[j].card as Cancel).targetType == CardType.A2)
                        {
                            cancelTempUp += cancelA2Count * A2Prop;
                            cancelTempDown += A2Prop;
                        }
                        if((cardList_Original[i].lineList[j].card as Cancel).targetType == CardType.A3)
                        {
                            cancelTempUp += cancelA3Count * A3Prop;
                            cancelTempDown += A3Prop;
                        }
                        if((cardList_Original[i].lineList[j].card as Cancel).targetType == CardType.D1)
                        {
                            cancelTempUp += cancelD1Count * D1Prop;
                            cancelTempDown += D1Prop;
                        }
                        if((cardList_Original[i].lineList[j].card as Cancel).targetType == CardType.D2)
                        {
                            cancelTempUp += cancelD2Count * D2Prop;
                            cancelTempDown += D2Prop;
                        }
                        if((cardList_Original[i].lineList[j].card as Cancel).targetType == CardType.D3)
                        {
                            cancelTempUp += cancelD3Count * D3Prop;
                            cancelTempDown += D3Prop;
                        }
                        if((cardList_Original[i].lineList[j].card as Cancel).targetType == CardType.Null)
                        {
                            tempScore += cancelValue;
                        }
                    }
                }
                if(cancelTempDown != 0){
                    tempScore += cancelTempUp / cancelTempDown;
                }
                
            }
            // Cast time here is clamped with an integer Min, with no rounding step.
            dpsScore[i] += tempScore * castingFctr / convertTime[castTime1];
            totalScore[i] += tempScore * cardList_Original[i].castMany;
        }

        // Change pass: a Change line swaps in another card's result, weighted by the odds of the
        // line's conditions.
        for(int i = 0; i < cardList_Original.Count; i++)
        {
            castTime1 = Mathf.RoundToInt(Mathf.Min(cardList_Original[i].castTime, 9));
           if(cardList_Original[i].cardType == CardType.C)
           {
               continue;
           }
           if(CardManager.instance.cardSheet_Original.dataArray[cardList_Original[i].cardIndex].CONCEPTTYPE == ConceptType.Memory){
            continue;
            }
            if(cardList_Original[i].castMany < 1)
            {
                continue;
            }
            // The card's dps before this pass, so several Change lines all compare against the
            // same baseline. Cards earlier in the list already carry their own Change results when
            // read as targets.
            tempScore = dpsScore[i];
            blankCounter = 0;
            for(int j = 0; j < cardList_Original[i].lineInfoList.Count ; j++){
                coeff = 1f;
                // Blank infos have no lineList entry, so j-blankCounter maps the info onto its
                // line.
                if(cardList_Original[i].lineInfoList[j].lineType == Card.LineType.Blank)
                {
                    blankCounter++;
                }
                if(cardList_Original[i].lineInfoList[j].lineType == Card.LineType.Change)
                {
                    for(int k = 0; k < cardList_Original[i].lineList[j - blankCounter].conditionList.Count ; k++)
                    {
                        // Each condition goes through CastingFactor, so the Echo multiplier is
                        // applied once per condition.
                        coeff *= CastingFactor(cardList_Original[i],cardList_Original[i].lineList[j - blankCounter].conditionList[k]);
                    }

                    dpsScore[i] += coeff * (dpsScore[cardList_Original[i].lineInfoList[j].changeAbleIndex] - tempScore);
                    // The total difference rebuilds per-cast value as dps times effective cast
                    // time for both cards, then multiplies it by this card's castMany.
                    totalScore[i] += coeff* (dpsScore[cardList_Original[i].lineInfoList[j].changeAbleIndex]*convertTime[Mathf.RoundToInt(Mathf.Min(9,cardList_Original[cardList_Original[i].lineInfoList[j].changeAbleIndex].castTime))] - tempScore*(convertTime[castTime1]))* cardList_Original[i].castMany;
                }
            }
        }

        //charge.
        //카드 종류 별 dps의 대소비교 후 충전 기여도 결정.
        for(int i = 0; i < cardList_Original.Count; i++)
        {
            // Charge rank counts nonzero cards whose dps*(1+convertTime) is strictly larger; ties
            // add to neither card.
            chargeRanking.Add(0);
            if(totalScore[i] == 0)
            {
                chargeRanking[i] = -1;
                continue;
            }
            chargeCounter++;
            //모든 카드 종류를 비교함.
            for(int j = 0; j < i; j++)
            {
                if(totalScore[i] * totalScore[j] == 0)
                {
                    continue;
                }
                castTime1 = Mathf.RoundToInt(Mathf.Min(cardList_Original[i].castTime, 9));
                castTime2 = Mathf.RoundToInt(Mathf.Min(cardList_Original[j].castTime, 9));
                // Cast times are clamped to 9 for convertTime lookups.
                a = (dpsScore[i] * (1f+convertTime[castTime1]));
                b = (dpsScore[j] * (1f+convertTime[castTime2]));
                if(a > b)
                {
                    chargeRanking[j]+=1;
                }
                if(a < b)
                {
                    chargeRanking[i]+=1;
                }
            }
        }
        
        // Each nonzero card adds its value, weighted by the chance it falls in a charge window, to
        // the shared charge gains.
        for(int i = 0; i < cardList_Original.Count; i++)
        {
            includedProp = 1f;
            castTime1 = Mathf.RoundToInt(Mathf.Min(cardList_Original[i].castTime, 9));
            //null value skip.
            if(totalScore[i] == 0)
            {
                continue;
            }
            // Beyond rank chargeCounter-5, a factor chargeCounter-rank-4 would be zero or
            // negative, so such cards are skipped.
            if(chargeRanking[i] > (chargeCounter - 5))
            {
                continue;
            }
            // The product is the chance that four cards drawn without replacement from the other
            // chargeCounter-1 all avoid the rank higher ones, and the division then picks this
            // card out of chargeCounter. Example: 10 cards at rank 2 give (7*6*5*4)/(9*8*7*6) =
            // 0.278, then 0.0278.
            for(int j = 1; j < 5; j++)
            {
                includedProp *= (chargeCounter - chargeRanking[i] - j);
                includedProp /= (chargeCounter - j);
            }
            includedProp /= chargeCounter;
            for(int j = 1; j < 5; j++)
            {
                // For each charge cast time j from 1 to 4, the gain is this card's effective time
                // divided by its own plus the charge's.
                tempChargeDpsScore[j] += includedProp * dpsScore[i] * convertTime[castTime1] / (convertTime[castTime1] + convertTime[j]);
            }
            tempChargeTotalScore += includedProp * dpsScore[i] * convertTime[castTime1];            
        }

        // Charge pass: charge on the owner adds the shared gain and charge on the target subtracts
        // it; amount 2 doubles the gain on plain cards.
        for(int i = 0; i < cardList_Original.Count; i++)
        {
            castingFctr = CastingFactor(cardList_Original[i],cardList_Original[i].castCondition);
            castTime1 = Mathf.RoundToInt(Mathf.Min(cardList_Original[i].castTime, 9));
            if(cardList_Original[i].isMixed == false){

                if((cardList_Original[i] as Status) != null && (cardList_Original[i] as Status).statusType == Status.StatusType.Charge)
                {
                    if((cardList_Original[i] as Status).toOwner)
                    {
                        if(cardList_Original[i].amount == 1)
                        {
                            dpsScore[i] += castingFctr * tempChargeDpsScore[castTime1];
                            totalScore[i] += tempChargeTotalScore  * cardList_Original[i].castMany;
                        }
                        if(cardList_Original[i].amount == 2)
                        {
                            dpsScore[i] += castingFctr * tempChargeDpsScore[castTime1] * 2;
                            totalScore[i] += tempChargeTotalScore * 2 * cardList_Original[i].castMany;
                        }
                    }
                    if((cardList_Original[i] as Status).toTarget)
                    {
                        if(cardList_Original[i].amount == 1)
                        {
                            dpsScore[i] -= castingFctr * tempChargeDpsScore[castTime1];
                            totalScore[i] -= tempChargeTotalScore  * cardList_Original[i].castMany;
                        }
                        if(cardList_Original[i].amount == 2)
                        {
                            dpsScore[i] -= castingFctr * tempChargeDpsScore[castTime1] * 2;
                            totalScore[i] -= tempChargeTotalScore * 2 * cardList_Original[i].castMany;
                        }
                    }
                }
            }else{
                for(int j = 0; j < cardList_Original[i].lineList.Count; j++)
                {
                    if((cardList_Original[i].lineList[j].card as Status) != null && (cardList_Original[i].lineList[j].card as Status).statusType == Status.StatusType.Charge)
                    {
                        if((cardList_Original[i].lineList[j].card as Status).toOwner)
                        {
                            if(cardList_Original[i].lineList[j].card.amount == 1)
                            {
                                dpsScore[i] +=  castingFctr * tempChargeDpsScore[castTime1];
                                // Mixed cards use the total gain minus 3, and amount 2 scales it
                                // by 1.5 instead of 2.
                                totalScore[i] += (tempChargeTotalScore - 3f)  * cardList_Original[i].castMany;
                            }
                            if(cardList_Original[i].lineList[j].card.amount == 2)
                            {
                                dpsScore[i] += castingFctr * tempChargeDpsScore[castTime1] * 1.5f;
                                totalScore[i] += (tempChargeTotalScore-3f) * 1.5f * cardList_Original[i].castMany;
                            }
                        }
                        if((cardList_Original[i].lineList[j].card as Status).toTarget)
                        {
                            if(cardList_Original[i].lineList[j].card.amount == 1)
                            {
                                dpsScore[i] -= castingFctr * tempChargeDpsScore[castTime1];
                                totalScore[i] -= (tempChargeTotalScore - 3f)  * cardList_Original[i].castMany;
                            }
                            if(cardList_Original[i].lineList[j].card.amount == 2)
                            {
                                dpsScore[i] -= castingFctr * tempChargeDpsScore[castTime1] * 1.5f;
                                totalScore[i] -= ( tempChargeTotalScore- 3f) * 1.5f * cardList_Original[i].castMany;
                            }
                        }
                    }
                }
            }
        }

        // Final dps and total ranks: each card counts the strictly higher nonzero cards among
        // earlier ones, and each earlier card gets +1 when this one beats it.
        for(int i = 0; i < cardList_Original.Count; i++)
        {
            if(totalScore[i] == 0)
            {
                rankingDps[i] = -1;
                rankingTotal[i] = -1;
                rankingValue_KJ[i] = -1;
                continue;
            }
            for(int j = 0; j < i; j++)
            {
                if(totalScore[i] * totalScore[j] == 0)
                {
                    continue;
                }
                if(dpsScore[i] > dpsScore[j])
                {
                    rankingDps[j] += 1;
                }
                if(dpsScore[i] < dpsScore[j])
                {
                    rankingDps[i] += 1;
                }
                if(totalScore[i] > totalScore[j])
                {
                    rankingTotal[j] += 1;
                }
                if(totalScore[i] < totalScore[j])
                {
                    rankingTotal[i] += 1;
                }
                // samecounter counts earlier pairs that tie on dps or on total while this card's
                // dps is nonzero.
                if(dpsScore[i] == dpsScore[j] || totalScore[i] == totalScore[j])
                {
                    if(dpsScore[i] != 0)
                    {
                        samecounter++;
                    }
                    continue;
                }
            }
            // A card still at rank 0 after meeting every earlier card is a running maximum, so the
            // last such index has the top score. Among tied top cards, the later index wins.
            if(rankingDps[i] == 0)
            {
                topRankingDpsIndex = i;
            }
            if(rankingTotal[i] == 0)
            {
                topRankingTotalIndex = i;
            }
        }
        //max에 대하여 정규화
        for(int i = 0; i < cardList_Original.Count; i++)
        {
            // value_KJ is 50 times each normalized score; a card with half the best dps and the
            // best total gets 25+50 = 75, and the top card in both gets 100.
            convertDpsScore[i] =  dpsScore[i] / dpsScore[topRankingDpsIndex];
            convertTotalScore[i] = totalScore[i] / totalScore[topRankingTotalIndex];
           
            cardList_Original[i].value_KJ = convertDpsScore[i]*50 + convertTotalScore[i] * 50; 

            // Ranks by value_KJ the same way, again skipping pairs involving a zero-total card.
            for(int j = 0; j < i; j++)
            {
                if(totalScore[i] * totalScore[j] == 0)
                {
                    continue;
                }
                if(cardList_Original[i].value_KJ < cardList_Original[j].value_KJ)
                {
                    rankingValue_KJ[i] += 1;
                }
                if(cardList_Original[i].value_KJ > cardList_Original[j].value_KJ)
                {
                    rankingValue_KJ[j] += 1;
                }
            }
        }
        //카드 종류의 개수와 배열 길이가 일치.
        for(int i = 0; i < cardList_Original.Count; i++)
        {
            // ranking gets one slot per card, so rank values fit inside it.
            ranking.Add(0);
        }

        //Rankings : Sorted by Values.
        
        for(int i = 0; i < cardList_Original.Count; i++)
        {
            if(rankingValue_KJ[i] == -1)
            {
                continue;
            }
            // Cards tied on value_KJ share a rank, so each later tied card is pushed to the next
            // free slot after it.
            if(ranking[rankingValue_KJ[i]] == 0)
            {
                ranking[rankingValue_KJ[i]] = i;
            }
            else{
                int j = 1;
                while(true)
                {
                    if(ranking[rankingValue_KJ[i]+j] == 0){
                        ranking[rankingValue_KJ[i]+j] = i;
                        break;
                    }
                    j++;
                }
            }
        }
        // Ranks become 1-based for display, and the -1 marker of a zero-total card becomes 0.
        for(int i = 0; i < cardList_Original.Count; i++)
        {
            rankingValue_KJ[i] += 1;
        }
    }
}
