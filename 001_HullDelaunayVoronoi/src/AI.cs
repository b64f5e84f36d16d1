/*
 * Chooses a move for one side of a card battle by sampling random turns. Work saves the state of
 * both characters, the card and condition managers and the timeline, then runs Estimate caseMany
 * times. Each Estimate first restores that state through Reset, then casts up to ten random
 * castable slot cards with HardCast, recording each choice and its pay decisions in an Action. It
 * then resolves pending timeline tasks, ends the turn and scores the result with FastValue and
 * CalculateValue. Afterwards the real state is restored, and SelectAction picks one Action whose
 * rank among the scores depends on the AI level.
 */
using System.Collections.Generic;
using UnityEngine;

public class AI : MonoBehaviour
{
    /// <summary>
    /// One sampled turn. indexList holds the slot index chosen at each step, or -1 where the turn
    /// was ended by choice, and payInfoList holds a PayInfo at the same position. value is the
    /// score added to by SelectCard, FastValue and CalculateValue.
    /// </summary>
    [System.Serializable]
    public class Action
    {
        public float value;
        public List<int> indexList;
        public List<PayInfo> payInfoList;
        public Action()
        {
            value = 0f;
            indexList = new List<int>();
            payInfoList = new List<PayInfo>();
        }
        /// <summary>
        /// Each step appends an index and a new PayInfo together, so both lists stay the same
        /// length, and SetPayInfo and SetSelectedSlot write to the step added last.
        /// </summary>
        public void AddIndex(int index, int cardListMany)
        {
            indexList.Add(index);
            payInfoList.Add(new PayInfo());
        }
        public void SetPayInfo(int index, bool isTrue)
        {
            // An index of -1 (card not found in its main card's list) or 5 and above is ignored,
            // since a PayInfo holds five entries.
            if (index < 0 || payInfoList[payInfoList.Count - 1].isAIPaidList.Length <= index) return;
            payInfoList[payInfoList.Count - 1].isAIPaidList[index] = isTrue;
        }

        public void SetSelectedSlot(int index, Slot slot)
        {
            // The bounds come from isAIPaidList; both arrays have length 5, so the same check
            // covers selectedSlotList.
            if (index < 0 || payInfoList[payInfoList.Count - 1].isAIPaidList.Length <= index) return;
            payInfoList[payInfoList.Count - 1].selectedSlotList[index] = slot;
        }
    }
    /// <summary>
    /// Per-step record for up to five sub-cards of the cast card: whether the AI paid for each and
    /// which slot was picked for it, indexed by the sub-card's position in its main card's
    /// cardList.
    /// </summary>
    [System.Serializable]
    public class PayInfo
    {
        public bool[] isAIPaidList;
        public Slot[] selectedSlotList;
        public PayInfo()
        {
            isAIPaidList = new bool[5];
            selectedSlotList = new Slot[5];
            for (int i = 0; i < 5; i++)
            {
                isAIPaidList[i] = false;
                selectedSlotList[i] = null;
            }
        }
    }

    public Character owner;
    public Character enemy;    
    /// <summary>
    /// Number of turns sampled by Work; 0 makes Work return right after clearing the trash and done
    /// lists.
    /// </summary>
    public int caseMany;
    public Aggression aggression;
    public float aggressionRatio;
    /// <summary>
    /// Simulated seconds elapsed in the current sample. Reset sets it to 0, and HardCast compares
    /// it with each time task's timeAfter.
    /// </summary>
    public int pastTime; 
    /// <summary>
    /// Timeline entries still to be marked used for the card being cast.
    /// </summary>
    public int count;
    /// <summary>
    /// Owner's remaining time in the current sample; 0 means the turn has ended and stops the
    /// casting loop in Estimate.
    /// </summary>
    public int nowTime;
    public int enemyTime;
    public int afterTime;    
    /// <summary>
    /// The same list object as TimeManager's, so setting isDone_AI here changes the manager's
    /// tasks.
    /// </summary>
    public List<TimeTask> timeTaskList;
    public List<Slot> slotList;
    public Card selectedCard;
    public List<Action> actionList;
    public Action nowAction;
    public List<float> valueList;
    public List<float> valueList_Sorted;
    public List<int> indexList_Done;
    public List<PayInfo> payInfoList_Done;    
    public List<int> ableIndexList;
    public int nowIndex;
    /// <summary>
    /// -1 means not rolled yet; GetIsPaid rolls once and reuses that roll until ResetPayRand.
    /// </summary>
    public float payRand;
    void Start()
    {
       
    }

    void Update()
    {
        
    }
    /// <summary>
    /// Binds to the player's side only when an owner is already set and is the player; otherwise,
    /// including a null owner, the AI takes the enemy slots and character.
    /// </summary>
    public void Setting()
    {
        timeTaskList = TimeManager.instance.timeTaskList;
        if(owner != null && owner.isPlayer)
        {
            slotList = GameSceneManager.instance.slotList;
            owner = GameSceneManager.instance.player;
            enemy = GameSceneManager.instance.enemy;

        }
        else
        {
            slotList = GameSceneManager.instance.slotList_Enemy;
            owner = GameSceneManager.instance.enemy;
            enemy = GameSceneManager.instance.player;
        }        
        
    }
    /// <summary>
    /// Order matters here: snapshots are taken before sampling with isVirtual set, and Reset runs
    /// before SelectAction, so the real game is left as it was and only nowAction carries the
    /// result.
    /// </summary>
    public void Work()
    {
        CardManager.instance.trashList.Clear();
        indexList_Done.Clear();
        payInfoList_Done.Clear();

        if (caseMany == 0) return;

        nowAction = null;
        actionList.Clear();
        if (owner.isPlayer)
        {
            nowTime = TimeManager.instance.timeline.GetTime(owner.isPlayer);
            enemyTime = TimeManager.instance.timeline.GetTime(!owner.isPlayer);
        }
        else
        {
            nowTime = TimeManager.instance.timeline.GetTime(owner.isPlayer);
            enemyTime = TimeManager.instance.timeline.GetTime(!owner.isPlayer);
        }
        
        // Everything a sample can change is saved first, so each Estimate and the final Reset
        // restore the same starting point.
        owner.Save();
        enemy.Save();
        CardManager.instance.Save();
        ConditionManager.instance.Save();
        TimeManager.instance.timeline.Save();
        
        owner.ResetUsed();
        owner.ResetSelectedSlot();
        for (int i = 0; i < owner.cardListList_Slot.Count; i++)
        {
            owner.cardListList_Slot[i].Save();
        }
        for (int i = 0; i < owner.cardList_PlayerPassive.Count; i++)
        {
            owner.cardList_PlayerPassive[i].SaveAll();
        }
        for (int i = 0; i < enemy.cardListList_Slot.Count; i++)
        {
            enemy.cardListList_Slot[i].Save();
        }
        for (int i = 0; i < enemy.cardList_PlayerPassive.Count; i++)
        {
            enemy.cardList_PlayerPassive[i].SaveAll();
        }
        for (int i = 0; i < ConditionManager.instance.conditionList.Count; i++)
        {
            ConditionManager.instance.conditionList[i].Save();
        }

        owner.isVirtual = true;
        enemy.isVirtual = true;
        for (int i = 0; i < caseMany; i++) // 케이스 조사
        {   
            Estimate();

        }
        // Restore the real state before choosing; SlotSync then refreshes the slots from the
        // restored data.
        owner.BackToOrigin();
        enemy.BackToOrigin();
        CardManager.instance.BackToOrigin();

        Reset();
        GameSceneManager.instance.SlotSync();
        SelectAction();
        owner.isVirtual = false;
        enemy.isVirtual = false;
    }
    void Reset()
    {
        CardManager.instance.AIBack();
        ConditionManager.instance.Load();
        CardManager.instance.Load();
        owner.Load();
        enemy.Load();
        // Clear timeline flags a previous sample may have set; a leftover isPassed would make
        // MakeAbleList offer nothing.
        TimeManager.instance.isPassed = false;
        TimeManager.instance.nowFlow.isNoWait = false;
        TimeManager.instance.timeline.Load();
        TimeManager.instance.timeline.BlockSync();
        pastTime = 0;
        owner.ResetUsed();
        owner.ResetSelectedSlot();
        for (int i = 0; i < owner.cardListList_Slot.Count; i++)
        {
            owner.cardListList_Slot[i].Load();
        }
        for (int i = 0; i < owner.cardList_PlayerPassive.Count; i++)
        {
            owner.cardList_PlayerPassive[i].LoadAll();
        }
        for (int i = 0; i < enemy.cardListList_Slot.Count; i++)
        {
            enemy.cardListList_Slot[i].Load();
        }
        for (int i = 0; i < enemy.cardList_PlayerPassive.Count; i++)
        {
            enemy.cardList_PlayerPassive[i].LoadAll();
        }
        // Time tasks aren't saved with the rest; clearing isDone_AI lets every sample resolve them
        // again.
        for (int i = 0; i < timeTaskList.Count; i++)
        {
            timeTaskList[i].isDone_AI = false;            
        }
        for (int i = 0; i < ConditionManager.instance.conditionList.Count; i++)
        {
            ConditionManager.instance.conditionList[i].Load();
        }
    }
    public void Estimate()
    {
        Reset();
        nowAction = new Action();
        actionList.Add(nowAction);
        nowTime = TimeManager.instance.timeline.GetTime(owner.isPlayer);
        // At most ten steps. While time is left, each step ends the turn by choice with chance 1
        // in 10 (Random.Range(0, 10) returns 0 to 9), recorded as index -1; otherwise a random
        // card is cast. A null pick from SelectCard still uses up a step.
        for (int i = 0; i < 10; i++)
        {
            if (nowTime != 0)
            {
                if (Random.Range(0, 10) == 0)
                {
                    nowAction.AddIndex(-1, 0);
                    break;
                }
                HardCast(SelectCard());
            }
            else break;
        }    
        // Pending tasks are resolved before scoring, so the score covers the whole turn.
        FutureSight();
        // The step count includes the -1 entry when the turn was ended by choice.
        FastValue(nowAction.indexList.Count);        
        // isTurnEnd is true only while the turn-end trigger runs.
        owner.isTurnEnd = true;
        ConditionManager.instance.ActiveTrigger_Player(TriggerEnum.Turn_PEnd, owner.isPlayer);
        owner.isTurnEnd = false;
        CalculateValue();
    }

    public Card SelectCard()
    {       
        selectedCard = null;

        MakeAbleList();

        // No castable slot: null is returned and nothing is recorded, so HardCast does nothing for
        // this step.
        if (ableIndexList.Count == 0) return selectedCard;

        // The picked value is a slot's own index field, which is then used as a position in
        // slotList.
        nowIndex = ableIndexList[Random.Range(0, ableIndexList.Count)];

        // An empty slot gets its basic card inserted; for a D3 slot the sample loses 1 point.
        if (slotList[nowIndex].cardList.Count == 0)
        {
            slotList[nowIndex].InsCard_Basic();
            selectedCard = slotList[nowIndex].card_Basic;
            if (slotList[nowIndex].cardType == CardType.D3)
            {
                nowAction.value -= 1f;
            }
        }
        else selectedCard = slotList[nowIndex].cardList[0];
        
        if (selectedCard.CheckOverpay()) nowAction.AddIndex(nowIndex, selectedCard.cardList.Count);
        else nowAction.AddIndex(nowIndex, 0);

        return selectedCard;
    }
    public void ResetPayRand()
    {
        payRand = -1f;
    }
    public bool GetIsPaid(Card card)
    {
        // A card that can't be paid returns false without rolling, so the stored roll is kept for
        // the next payable card.
        if (!card.CheckPayAble()) return false;
        if (payRand == -1f) payRand = Random.Range(0.0f, 1.0f);

        if (payRand >= 0.5f) return true;
        else return false;        
    }
    /// <summary>
    /// Records the pay decision for a sub-card in the current step's PayInfo and marks the card.
    /// Skipped outside a sample (nowAction null) and for main cards that can't overpay.
    /// </summary>
    public void AddPayInfo(Card card)
    {
        if (nowAction == null) return;
        if (!card.mainCard.CheckOverpay()) return;

        int index = -1;
        index = card.mainCard.cardList.FindIndex(a => a == card);
        if (GetIsPaid(card))
        {
            nowAction.SetPayInfo(index, true);
            card.isAIPaid = true;
        }
        else
        {
            nowAction.SetPayInfo(index, false);
            card.isAIPaid = false;
        }
    }
    /// <summary>
    /// Records which slot was picked for a sub-card at its position in the main card's list, in the
    /// current step.
    /// </summary>
    public void AddSelectedSlot(Card card, Slot slot)
    {
        if (nowAction == null) return;

        int index = -1;
        index = card.mainCard.cardList.FindIndex(a => a == card);
        nowAction.SetSelectedSlot(index, slot);

    }
    /// <summary>
    /// Resolves every pending non-instant task whose card owner is alive, whatever its timeAfter,
    /// as if the rest of the timeline had run. Tasks whose owner is dead stay pending.
    /// </summary>
    public void FutureSight() //시야확인
    {        
        for (int i = 0; i < timeTaskList.Count; i++)
        {
            if (timeTaskList[i].isDone_AI) continue;
            if (timeTaskList[i].card.CheckTag(CardTag.Instant)) continue;
            if (timeTaskList[i].card.owner.health > 0)
            {
                timeTaskList[i].isDone_AI = true;
                timeTaskList[i].card.owner.usedCardList.Add(timeTaskList[i].card.mainCard);
                // dele_AfterWork is invoked only when dele_Work is set.
                if (timeTaskList[i].dele_Work != null)
                {
                    timeTaskList[i].dele_Work.Invoke();
                    timeTaskList[i].dele_AfterWork.Invoke();
                }                
            }
        }
        owner.CheckCardChanges();
        enemy.CheckCardChanges();
    }

    public void HardCast(Card card)
    {
        if (card == null) return;
        card.mainCard.isNeedCheck = true;
        card.SetIsUsed(true);
        if (card.castTime > 0) owner.isCasting = true;

        card.Cast();//언페이 패널티
        card.CastManySpend();//엑조틱
        if (card.castTime > 0) owner.nowCastingCard = card;
        pastTime += card.castTime;
        // Trigger cards don't advance condition timers; other cards fire TimeFlow once per second
        // of cast time, e.g. castTime 3 fires it three times.
        if (!card.isForTrigger)
        {
            for (int i = 0; i < card.castTime; i++)
            {
                ConditionManager.instance.ActiveTrigger(TriggerEnum.TimeFlow);
            }
        }
        count = card.castTime;
        // Tasks already due (timeAfter <= pastTime), not yet resolved and not instant, run before
        // this card's own Work.
        for (int i = 0; i < timeTaskList.Count; i++)
        {
            if (timeTaskList[i].isDone_AI) continue;
            if (timeTaskList[i].card.CheckTag(CardTag.Instant)) continue;
            if (timeTaskList[i].timeAfter <= pastTime &&
                timeTaskList[i].card.owner.health > 0)
            {                
                timeTaskList[i].isDone_AI = true;
                timeTaskList[i].card.owner.usedCardList.Add(timeTaskList[i].card.mainCard);
                if (timeTaskList[i].dele_Work != null)
                {
                    timeTaskList[i].dele_Work.Invoke();
                    timeTaskList[i].dele_AfterWork.Invoke();
                }                                
            }
        }

        card.Work();
        card.AfterWork();//링크:랜덤슬롯 , 스페셜브레이크 
        
        //링크 삽입 후 타임라인 체크 
        for (int i = 0; i < TimeManager.instance.timeline.timeInfoList.Count; i++)
        {
            // Walks the timeline from the start. Unused entries are marked used until count
            // reaches 0, and the loop stops at the next unused entry. Any entry past the first
            // that belongs to the other side ends the owner's turn: nowTime becomes 0 and the
            // enemy shield drops to 0, firing ShieldBroken if the shield was up and the turn
            // hadn't ended. E.g. entries [own, own, enemy], all unused, castTime 2: entries 0 and
            // 1 are marked, entry 2 ends the turn and the loop breaks.
            if (i != 0 && TimeManager.instance.timeline.timeInfoList[i].isPlayer != owner.isPlayer)
            {
                if (nowTime != 0 && enemy.shield != 0 && !card.isForTrigger)
                {
                    ConditionManager.instance.ActiveTrigger_Player(TriggerEnum.ShieldBroken, enemy.isPlayer);
                }
                enemy.shield = 0;//타임라인0초가 되면 실드 파괴
                nowTime = 0;
            }

            if (TimeManager.instance.timeline.timeInfoList[i].isUsed == false)
            {
                if (count == 0) break;
                count--;
                TimeManager.instance.timeline.timeInfoList[i].isUsed = true;                
            }

        }

        owner.usedCardList.Add(card.mainCard);
        owner.CheckCardChanges();
        enemy.CheckCardChanges();
        
        // Once the turn has ended nowTime stays 0; otherwise it is read again from the timeline.
        if (nowTime != 0)nowTime = TimeManager.instance.timeline.GetTime(owner.isPlayer);

    }
    public void MakeAbleList()
    {
        ableIndexList.Clear();
        // Each castable owner passive with a positive base cast time adds 1 to pastTime and fires
        // TimeFlow before the slots are checked.
        for (int i = 0; i < owner.cardList_PlayerPassive.Count; i++)
        {
            if(owner.cardList_PlayerPassive[i].castTime_Pure > 0 && owner.cardList_PlayerPassive[i].CheckCastAble()) 
            {
                pastTime ++; //어차피 슬롯비우면서 다시 넘어감
                ConditionManager.instance.ActiveTrigger(TriggerEnum.TimeFlow);
            }
        }
        // Once the timeline has passed, the list stays empty and SelectCard returns null.
        if(TimeManager.instance.isPassed) return;
        for (int i = 0; i < slotList.Count; i++)
        {
            if (slotList[i].cardType == CardType.Null) continue;
            // A typed empty slot is offered because SelectCard fills it with its basic card; a
            // filled slot is offered only if its first card is unused and castable.
            if (slotList[i].cardType != CardType.Null && slotList[i].cardList.Count == 0)
            {
                ableIndexList.Add(slotList[i].index);
            }
            else if (slotList[i].cardList[0].isUsed == false && slotList[i].cardList[0].CheckCastAble() == true)
            {
                ableIndexList.Add(slotList[i].index);
            }
           
        }
    }
    /// <summary>
    /// Lists every slot holding at least one card, with no castability check.
    /// </summary>
    public void MakeAbleList_Select()
    {
        ableIndexList.Clear();
        for (int i = 0; i < slotList.Count; i++)
        {
            if(slotList[i].cardList.Count != 0) ableIndexList.Add(slotList[i].index);
        }
    }
    /// <summary>
    /// A kill adds 100 minus 10 per step, so faster kills rank higher; e.g. three steps give +70.
    /// The owner's death costs 1000.
    /// </summary>
    public void FastValue(int workMany)   // 턴종료 직후 빠른계산
    {
        if (enemy.health <= 0)
        {
            nowAction.value += 100f;
            nowAction.value -= 10f * workMany;
        }
        if (owner.health <= 0)
        {
            nowAction.value -= 1000f;
        }
    }
    /// <summary>
    /// Adds the change since the snapshot (the _Saved fields) of each stat, weighted by
    /// aggressionRatio: 1 for VeryAggro down to 0 for VeryControl in steps of 0.25. E.g. at Normal
    /// (0.5), the enemy losing 6 health gives 6 × 1.5 = +9.
    /// </summary>
    public void CalculateValue()    // 최종계산 
    {
        switch (aggression)
        {
            case Aggression.VeryAggro:
                aggressionRatio = 1f;
                break;
            case Aggression.Aggro:
                aggressionRatio = 0.75f;
                break;
            case Aggression.Normal:
                aggressionRatio = 0.5f;
                break;
            case Aggression.Control:
                aggressionRatio = 0.25f;
                break;
            case Aggression.VeryControl:
                aggressionRatio = 0;
                break;
        }

        nowAction.value += (enemy.health_Saved - enemy.health) * (1 + aggressionRatio);
        // Healing and shield gains are weighted by 2 - ratio and scaled by 1 - health/max, which
        // is 0 at full health, so gains count for nothing once the owner is full.
        nowAction.value += (owner.health - owner.health_Saved) * (2 - aggressionRatio) * (1 - owner.health / Mathf.Max(1, owner.healthMax));
        nowAction.value += (owner.shield - owner.shield_Saved) * (2 - aggressionRatio) * (1 - owner.health / Mathf.Max(1, owner.healthMax));
        // The owner's charge_waste, haste_slow and strong_weak gains score 4.5, 3 and 1.5 per
        // point; the same gains for the enemy score the negative.
        nowAction.value += (owner.charge_waste - owner.charge_waste_Saved) * 4.5f;
        nowAction.value += (owner.haste_slow - owner.haste_slow_Saved) * 3;
        nowAction.value += (owner.strong_weak - owner.strong_weak_Saved) * 1.5f;
        nowAction.value += -(enemy.charge_waste - enemy.charge_waste_Saved) * 4.5f;
        nowAction.value += -(enemy.haste_slow - enemy.haste_slow_Saved) * 3;
        nowAction.value += -(enemy.strong_weak - enemy.strong_weak_Saved) * 1.5f;

        if (owner.isImmune_Damage)
        {
            nowAction.value += 7f * (2 - aggressionRatio);
        }
        // Only counts when the enemy had damage immunity at the snapshot and has lost it.
        if (enemy.isImmune_Damage_Saved && !enemy.isImmune_Damage)
        {
            nowAction.value += 1f + 14f * aggressionRatio;
        }

        // temp sums the stack gains of the owner's slot cards at 1 point each. ExhaustBonus cards
        // score 10 per cast spent since the snapshot; other cards score remaining casts × base
        // cast time. Player-type passives in slots add 10, or subtract 10 if tagged Virus.
        int temp = 0;
        for (int i = 0; i < slotList.Count; i++)
        {
            for (int ii = 0; ii < slotList[i].cardList.Count; ii++)
            {
                temp += slotList[i].cardList[ii].stack - slotList[i].cardList[ii].stack_Saved;
                if (slotList[i].cardList[ii].CheckTag(CardTag.ExhaustBonus))
                {
                    nowAction.value += (slotList[i].cardList[ii].castMany_Saved - slotList[i].cardList[ii].castMany_Pure) * 10f;
                }
                else
                {
                    nowAction.value += slotList[i].cardList[ii].castMany_Pure * slotList[i].cardList[ii].castTime_Pure * 1f;
                }

                if (slotList[i].cardList[ii].passiveType == Card.PassiveType.Player)
                {
                    if (slotList[i].cardList[ii].CheckTag(CardTag.Virus))
                    {
                        nowAction.value -= 10;
                    }
                    else
                    {
                        nowAction.value += 10;
                    }
                }
            }
        }
        nowAction.value += 1 * temp;

        // Each owner passive adds 10 unless it is a Virus (-10); enemy passives score the reverse.
        for (int i = 0; i < owner.cardList_PlayerPassive.Count; i++)
        {
            if (owner.cardList_PlayerPassive[i].CheckTag(CardTag.Virus))
            {
                nowAction.value -= 10;
            }
            else
            {
                nowAction.value += 10;
            }
        }
        for (int i = 0; i < enemy.cardList_PlayerPassive.Count; i++)
        {
            if (enemy.cardList_PlayerPassive[i].CheckTag(CardTag.Virus))
            {
                nowAction.value += 10;
            }
            else
            {
                nowAction.value -= 10;
            }
        }


    }
    /// <summary>
    /// Sorts the scores ascending, takes the value at position Count - (45 - 5 × aiLevel) - 1, then
    /// picks the first Action with that value, so ties go to the earliest sample. aiLevel 9 takes
    /// the best score and aiLevel 8 the sixth best; each lower level drops five places. caseMany
    /// must be at least 46 - 5 × aiLevel for that position to exist.
    /// </summary>
    public void SelectAction()
    {
        valueList.Clear();
        valueList_Sorted.Clear();

        for (int i = 0; i < actionList.Count; i++)
        {
            valueList.Add(actionList[i].value);
            valueList_Sorted.Add(actionList[i].value);
        }

        valueList_Sorted.Sort();


        nowAction = actionList[valueList.FindIndex(a => a == valueList_Sorted[(valueList_Sorted.Count - (45 - 5 * SaveLoadManager.instance.aiLevel)) - 1])];
    }
}
