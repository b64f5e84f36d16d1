/*
 * Runs the battle clock of a turn-based card game as a singleton. Update calls FlowTime each frame
 * during battle, and FlowTime advances time only after the side has ended its turn (isPassed) or
 * while the current character is casting. Each time step (TimeFlow) counts down every queued
 * TimeTask and hands over to TimeTaskWork, which resolves due cards one per pass through the
 * shared Flow task queue and finishes with TimeFlow_AfterWork. Cast registers a card as a
 * TimeTask, resolving it at once when it has no cast time. The remaining method groups (pull,
 * push, take, choose, remove, make) insert short animation-then-data sequences at the front of the
 * flow that move, destroy or create time blocks on the timeline.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
    #region Variable
    /// <summary>
    /// Set by TurnEnd and cleared by Setting; while true, FlowTime queues a time step every time
    /// the flow is ready.
    /// </summary>
    public bool isPassed;
    /// <summary>
    /// Becomes true when a card owned by the current character with a positive cast time resolves,
    /// and gates TimeFlow_AfterWork, which refreshes the timeline, syncs slots and runs AutoCheck.
    /// TimeFlow clears it at the start of each step.
    /// </summary>
    public bool isNeedShowAll;
    public Timeline timeline;
    public Text lefttimeText;
    /// <summary>
    /// Cards waiting to resolve; timeAfter is decremented once per TimeFlow, and an entry is
    /// processed when it reaches zero or below.
    /// </summary>
    public List<TimeTask> timeTaskList;
    /// <summary>
    /// Button actions reserved for later; ReservedWork moves them into the flow one at a time,
    /// oldest first.
    /// </summary>
    public List<Flow.CharacterDelegate> buttonReservedList = new List<Flow.CharacterDelegate>();
    public Character nowCharacter;
    public TimeTask nowTimeTask;
    public Flow nowFlow;
    public bool isSlotWorkNow;
    /// <summary>
    /// Step counter used only while the enemy test mode is on; it selects when test results are
    /// recorded.
    /// </summary>
    public int pastTime;
    #endregion

    #region Instance
    /// <summary>
    /// Other managers and cards reach this object through this static field.
    /// </summary>
    public static TimeManager instance;
    #endregion
    /// <summary>
    /// Only the first instance registers itself; a later TimeManager in the scene leaves the field
    /// unchanged.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, but FlowTime returns early unless the flow can take its next task,
        // so at most one step is queued per ready state.
        if (GameSceneManager.instance.isBattleNow)
        {
            FlowTime();
        }

        // The Space key is a shortcut for the same turn-end path as the UI button, so it is also
        // ignored outside the player's turn.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            TurnEndButton();
        }

    }

    /// <summary>
    /// Resets all per-battle state; the task list, reserved actions and flow queue are emptied so
    /// nothing from a previous battle can resolve.
    /// </summary>
    public void Setting()
    {
        timeTaskList.Clear();
        buttonReservedList.Clear();
        isNeedShowAll = false;
        isSlotWorkNow = false;
        isPassed = false;
        nowTimeTask = null;
        nowFlow.ResetTask();
        nowCharacter = null;

        timeline.Setting();
    }

    /// <summary>
    /// Runs at most one reserved button action per call, and only when the flow can take the next
    /// task. It runs as a flow task itself, so its own running task is not counted. ReservedDone is
    /// queued after it so that isNoWait is cleared once that action has run.
    /// </summary>
    public void ReservedWork()
    {
        if(nowFlow.taskList.Exists(a => a != nowFlow.nowTask))
        {
            return;
        }

        if(buttonReservedList.Count != 0)
        {
            nowFlow.AddTask(buttonReservedList[0]);
            buttonReservedList.RemoveAt(0);

            nowFlow.AddTask(ReservedDone);
        }
        
    }

    /// <summary>
    /// Queued after a reserved action; clearing isNoWait restores the flow's normal waiting once
    /// that action has run.
    /// </summary>
    void ReservedDone()
    {
        nowFlow.isNoWait = false;
    }

    /// <summary>
    /// Looks only at the first timeline entry not yet used. It returns true when that entry belongs
    /// to the side that does not hold the turn, e.g. the player holds the turn and the first unused
    /// entry has isPlayer false. If every entry is used, it returns false.
    /// </summary>
    public bool TurnChangeCheck()
    {
        for(int a = 0; a < timeline.timeInfoList.Count; a++)
        {
            if(timeline.timeInfoList[a].isUsed == false)
            {
                if(GameSceneManager.instance.player.isTurn && timeline.timeInfoList[a].isPlayer == false)
                {
                    return true;
                }
                else if(GameSceneManager.instance.enemy.isTurn && timeline.timeInfoList[a].isPlayer == true)
                {
                    return true;
                }
                
                // Any unused entry that belongs to the side holding the turn ends the search, so
                // later entries are never inspected.
                break;
            }
        }
        return false;
    }

    /// <summary>
    /// One tick of the clock. It optionally records test data, fires the TimeFlow trigger, counts
    /// down every TimeTask by one, and queues the timeline step followed by TimeTaskWork.
    /// </summary>
    public void TimeFlow() // 시간 지남 시
    {
        if (GameSceneManager.instance.tester.isEnemyTestNow)
        {
            // Once pastTime reaches 60 (60 / 20 = 3), the test run ends here and returns before
            // the clock ticks, so no tasks are counted down on that call.
            if(pastTime / 20 >= 3)
            {
                GameSceneManager.instance.tester.EnemyTest();
                return;
            }
            else
            {
                // Health goes into slot pastTime / 20, so ticks 2, 6 and 12 share slot 0, ticks 20
                // and 30 share slot 1, and ticks 42 and 56 share slot 2. A later tick overwrites
                // an earlier one in the same slot, while the point array gets one slot per tick.
                if (pastTime == 2 || pastTime == 6 || pastTime == 12 || pastTime == 20 || pastTime == 30 || pastTime == 42 || pastTime == 56)
                {
                    GameSceneManager.instance.tester.enemyResult.playerHealthArray[pastTime / 20] = GameSceneManager.instance.player.health.ToString();
                    GameSceneManager.instance.tester.enemyResult.enemyHealthArray[pastTime / 20] = GameSceneManager.instance.enemy.health.ToString();
                    switch (pastTime)
                    {
                        case 2:
                            GameSceneManager.instance.tester.enemyResult.pointArray[0] = GameSceneManager.instance.player.ai.nowAction.value.ToString();
                            break;

                        case 6:
                            GameSceneManager.instance.tester.enemyResult.pointArray[1] = GameSceneManager.instance.player.ai.nowAction.value.ToString();
                            break;
                        case 12:
                            GameSceneManager.instance.tester.enemyResult.pointArray[2] = GameSceneManager.instance.player.ai.nowAction.value.ToString();
                            break;
                        case 20:
                            GameSceneManager.instance.tester.enemyResult.pointArray[3] = GameSceneManager.instance.player.ai.nowAction.value.ToString();
                            break;
                        case 30:
                            GameSceneManager.instance.tester.enemyResult.pointArray[4] = GameSceneManager.instance.player.ai.nowAction.value.ToString();
                            break;
                        case 42:
                            GameSceneManager.instance.tester.enemyResult.pointArray[5] = GameSceneManager.instance.player.ai.nowAction.value.ToString();
                            break;
                        case 56:
                            GameSceneManager.instance.tester.enemyResult.pointArray[6] = GameSceneManager.instance.player.ai.nowAction.value.ToString();
                            break;
                    }
                }
                
            }


            // Incremented only in test mode and after the checks above, so the recorded ticks
            // count from zero.
            pastTime++;
        }


        ConditionManager.instance.ActiveTrigger(TriggerEnum.TimeFlow);
        isNeedShowAll = false;
        for (int a = 0; a < timeTaskList.Count; a++)
        {
            // Every pending task loses one unit per tick; a task added with timeAfter 3 becomes
            // due on the third tick.
            timeTaskList[a].timeAfter--;
        }
        GameSceneManager.instance.player.CheckCardChanges();
        GameSceneManager.instance.enemy.CheckCardChanges();
        // Queued rather than called, so the timeline's second step finishes before TimeTaskWork
        // looks for due tasks.
        nowFlow.AddTask(timeline.SecondFlow_BeforeWork);
        nowFlow.AddTask(TimeTaskWork);
    }

    /// <summary>
    /// Queues the helper image's lowering, a half-second pause and its removal as three consecutive
    /// flow tasks.
    /// </summary>
    void HelperImageWork()
    {
        nowFlow.AddTask(timeline.DownHelperImage_First);
        nowFlow.WaitFor(0.5f);
        nowFlow.AddTask(timeline.DestroyHelperImage_First);
    }

    /// <summary>
    /// Finds the first task that is due (timeAfter &lt;= 0), or the first Instant card whose work
    /// delegate is still set, and queues its whole resolution. It then removes it and queues itself
    /// again, so tasks resolve one per pass because removal shifts the list's indices. isDone stays
    /// true only on a pass where nothing qualified, and only then can the after-work be queued.
    /// </summary>
    public void TimeTaskWork()
    {
        bool isDone = true;
        for (int a = 0; a < timeTaskList.Count; a++)
        {
            // An Instant task whose dele_Work is already null qualifies only through timeAfter,
            // which is how the dummy half of a cast-time Instant card comes back later.
            if (timeTaskList[a].timeAfter <= 0 || (timeTaskList[a].card.CheckTag(CardTag.Instant) && timeTaskList[a].dele_Work != null))
            {
                // The main card is recorded as used before any effect runs, whatever branch is
                // taken below.
                timeTaskList[a].card.owner.usedCardList.Add(timeTaskList[a].card.mainCard);
                timeTaskList[a].card.mainCard.isNeedCheck = true;
                if(timeTaskList[a].card.isSub) // 골드 카드
                {
                    GameSceneManager.instance.log.AddBlock(timeTaskList[a].card.mainCard, SecondBlockHelper.HelperType.NoSpin);
                }
                else if(timeTaskList[a].card.CheckTag(CardTag.Instant))
                {
                    if(timeTaskList[a].dele_Work == null)
                    {
                        GameSceneManager.instance.log.AddBlock(timeTaskList[a].card.mainCard, SecondBlockHelper.HelperType.Dummy);
                    }
                    else
                    {
                        GameSceneManager.instance.log.AddBlock(timeTaskList[a].card.mainCard, SecondBlockHelper.HelperType.Basic);
                    }
                }
                else
                {
                    GameSceneManager.instance.log.AddBlock(timeTaskList[a].card.mainCard, SecondBlockHelper.HelperType.Basic);
                }
                
                isDone = false;
                // Only the current character's own cast-time cards request the timeline refresh;
                // instant resolutions from the other side do not.
                if(nowCharacter == timeTaskList[a].card.owner && timeTaskList[a].card.castTime > 0 && isNeedShowAll == false)
                {
                    isNeedShowAll = true;
                }

                HelperImageWork();
                // An Instant task with no work delegate is the leftover half of an earlier split,
                // so it gets no work animation and no Effect_Work.
                if (timeTaskList[a].card.CheckTag(CardTag.Instant) && timeTaskList[a].dele_Work == null)
                {

                }
                else
                {
                    timeTaskList[a].card.owner.PlayAnim_Work(timeTaskList[a].card.cardType, timeTaskList[a].card.effectType.ToString());
                }
                instance.nowFlow.WaitFor(0.1f);

                if (timeTaskList[a].card.CheckTag(CardTag.Instant) && timeTaskList[a].dele_Work == null)
                {

                }
                else
                {
                    nowFlow.AddTask(timeTaskList[a].card.Effect_Work);
                }
                
                if (timeTaskList[a].card.CheckAfter())
                {
                    nowFlow.AddTask(timeTaskList[a].BookingWork);
                }
                nowFlow.AddTask(timeTaskList[a].dele_Work);
                nowFlow.AddTask(timeTaskList[a].dele_AfterWork);

                // Evaluates as (Instant and castTime_Pure != 0) or dele_Work == null. The first
                // part catches Instant cards with a cast time that still hold their work; the
                // second catches their later dummy half and any other task without work.
                if(timeTaskList[a].card.CheckTag(CardTag.Instant) && timeTaskList[a].card.castTime_Pure != 0 || timeTaskList[a].dele_Work == null)
                {
                    // 캐스팅 시간이 있는 인스턴트 카드는 종료 시 좌표 때문에 다른 인스턴트 카드와 분리해서 처리하고 있음.
                    if(timeTaskList[a].dele_Work != null)
                    {
                        // The delegates were already handed to the flow above, so clearing the
                        // fields does not cancel this run; it makes the later pass treat this
                        // entry as the dummy half.
                        timeTaskList[a].dele_Work = null;
                        timeTaskList[a].dele_AfterWork = null;

                        nowFlow.AddTask(timeTaskList[a].InstantWork);
                        isNeedShowAll = false;
                        if (timeTaskList[a].card.CheckTag(CardTag.Echo))
                        {
                            nowFlow.AddTask(timeTaskList[a].EchoWork);
                            nowFlow.AddTask(ConditionManager.instance.ConditionSetting);
                            nowFlow.AddTask(GameSceneManager.instance.player.CheckCardChanges);
                            nowFlow.AddTask(GameSceneManager.instance.enemy.CheckCardChanges);
                            nowFlow.AddTask(TimeTaskWork);
                        }
                        // The entry stays in the list for its dummy resolution, and the loop goes
                        // on scanning later entries in the same pass.
                        continue;
                    }
                    else
                    {
                        nowFlow.AddTask(timeTaskList[a].InstantWork_Dummy);
                    }
                    
                    
                }
                // 메아리 카드는 즉효 카드 종료 처리 이후에 진행
                if (timeTaskList[a].card.CheckTag(CardTag.Echo))
                {
                    nowFlow.AddTask(timeTaskList[a].EchoWork);
                }

                // Removal comes after all of this task's flow entries are queued, since they read
                // from the TimeTask instance and not from the list.
                timeTaskList.RemoveAt(a);
                nowFlow.AddTask(ConditionManager.instance.ConditionSetting);
                nowFlow.AddTask(GameSceneManager.instance.player.CheckCardChanges);
                nowFlow.AddTask(GameSceneManager.instance.enemy.CheckCardChanges);
                // The next pass runs after the condition and card checks, so tasks made due by
                // this card's effects are found then.
                nowFlow.AddTask(TimeTaskWork);
                break;
            }
        }

        // The Find guard stops a second copy from being queued when several passes end with
        // nothing due.
        if (isNeedShowAll && isDone)
        {
            // TimeFlow_AfterWork 태스크가 꼬여서 중복으로 들어가는 일이 없도록 막음
            if(nowFlow.taskList.Find(task => task.dele == TimeFlow_AfterWork) == null)
            {
                nowFlow.AddTask(TimeFlow_AfterWork);
            }
            
        }
    }

    /// <summary>
    /// Re-checks isNeedShowAll when it actually runs, since an Instant card resolved in between may
    /// have cleared it. Reserved button actions are resumed only on the player's turn.
    /// </summary>
    public void TimeFlow_AfterWork()
    {
        if(isNeedShowAll)
        {
            nowFlow.AddTask(timeline.ShowAll);
            nowFlow.AddTask(SlotDone);
            nowFlow.AddTask(AutoCheck);

            if (GameSceneManager.instance.player.isTurn)
            {
                if (buttonReservedList.Count != 0)
                {
                    nowFlow.AddTask(ReservedWork);
                }
            }
        }
    }

    /// <summary>
    /// Slot sync comes before the flag is cleared, so isSlotWorkNow is still true while SlotSync
    /// runs.
    /// </summary>
    void SlotDone()
    {
        GameSceneManager.instance.SlotSync();
        isSlotWorkNow = false;
    }


    /// <summary>
    /// ShowAll runs immediately, not as a flow task; only the short wait after it is queued.
    /// </summary>
    public void TimeStop()
    {
        timeline.ShowAll();
        nowFlow.WaitFor(0.1f);
    }

    /// <summary>
    /// Starts a card. It marks the card used, plays its cast effects, and registers a TimeTask. A
    /// card with no cast time, or an Instant card, resolves right away through TimeTaskWork. Any
    /// other card is drawn on the timeline and waits for TimeFlow ticks.
    /// </summary>
    public void Cast(Card card, Character character)
    {
        if (card.owner.isPlayer)
        {
            // Only player-owned cards with one of these two indices are reported to the
            // achievement manager, and this happens before the casting check, so a rejected cast
            // is reported too.
            if (card.cardIndex == 254 || card.cardIndex == 550)
            {
                AchievementManager.instance.UseCheck();
            }
        }
        // A character that is already casting cannot start another card that has a cast time;
        // zero-cast-time cards still go through.
        if(card.owner.isCasting && card.castTime > 0)
        {
            return;
        }
        if (card != null)
        {
            // Cards that carry their own Trigger_Cast component, or that were played by a trigger,
            // do not fire CastAny, which keeps a cast trigger from firing itself again.
            if (card.mainCard.GetComponent<Trigger_Cast>() == null && !card.isForTrigger)
            {
                ConditionManager.instance.ActiveTrigger_Player(TriggerEnum.CastAny, character.isPlayer);
            }
            card.SetIsUsed(true);

            if (card.castTime > 0)
            {
                character.isCasting = true;
            }
            card.owner.PlayAnim_Cast(card.cardType, card.effectType.ToString());
            card.Effect_Cast();
            card.Cast();
            if (card.castTime > 0)
            {
                character.nowCastingCard = card;
            }
            // CastManySpend runs for any card with a pure cast time and for every Buff passive,
            // even those with zero cast time.
            if (card.castTime_Pure > 0 || card.passiveType == Card.PassiveType.Buff)
            {
                card.CastManySpend(); 
            }
            // The task is added before any branch below, so the immediate TimeTaskWork calls find
            // it in the list.
            timeTaskList.Add(new TimeTask(card));

            // With no cast time, the new task is resolved synchronously here rather than waiting
            // for the clock; an Echo card still gets a Basic timeline image first.
            if (card.castTime <= 0)
            {
                if (card.CheckTag(CardTag.Echo))
                {
                    timeline.SetImage(card, -1, SecondBlockHelper.HelperType.Basic);
                }

                // Called directly, not queued, so its resolution tasks are added to the flow in
                // the same frame as the cast.
                TimeTaskWork();
                SlotDone();
            }
            else if (card.CheckTag(CardTag.Instant))
            {
                timeline.SetImage(card, -1, SecondBlockHelper.HelperType.Dummy);
                TimeTaskWork();
                SlotDone();
            }
            else
            {
                // Only this branch leaves the card pending; conditions are refreshed now because
                // its effect will not run until the clock reaches it.
                ConditionManager.instance.ConditionSetting();
                timeline.SetImage(card, -1, SecondBlockHelper.HelperType.Basic);
            }
        }
    }

    public void LeftTimeSync()
    {
        int leftTime = timeline.GetTime(nowCharacter.isPlayer);
        // Time is held in tenths: a value of 37 shows as "3.7" and 40 as "4.0".
        lefttimeText.text = (leftTime / 10).ToString() + "." + (leftTime % 10).ToString();

        if (nowCharacter.isPlayer)
        {
            lefttimeText.color = timeline.playerColor;
        }
        else
        {
            lefttimeText.color = timeline.enemyColor;
        }
    }

    /// <summary>
    /// Called every battle frame. It waits for the flow to be free, hands the turn over when the
    /// next unused time slot belongs to the other side, and otherwise queues a tick only when the
    /// turn is passed or the character is casting.
    /// </summary>
    public void FlowTime()
    {
        if(nowCharacter == null)
        {
            return;
        }
        
        // Bails out while earlier flow tasks are still running, so ticks are never queued on top
        // of each other.
        if(!nowFlow.IsNextAbleCheck())
        {
            return;
        }
        TurnBoolFalse();
        // The turn check comes before the tick, so a turn change always happens on a clean step
        // with the timeline shown in full.
        if (TurnChangeCheck())
        {
            TimeStop();
            GameSceneManager.instance.GiveTurn(!nowCharacter.isPlayer);
            return;
        }

        // A passed turn ticks regardless of casting, and its early return keeps the casting branch
        // below from queuing a second tick.
        if(isPassed)
        {
            nowFlow.WaitFor(0.1f);
            nowFlow.AddTask(TimeFlow);
            LeftTimeSync();
            return;
        }
        // Without a pass or a cast in progress no tick is queued; time stands still while the side
        // chooses a card.
        if(nowCharacter.isCasting)
        {
            nowFlow.WaitFor(0.1f);
            nowFlow.AddTask(TimeFlow);
        }

        LeftTimeSync();

    }

    /// <summary>
    /// Runs at the end of a refresh. It repeats FlowTime's turn check, then fires the TimeFlow
    /// trigger once if the current character holds an Auto-tagged passive and still has the turn.
    /// </summary>
    void AutoCheck()
    {
        TurnBoolFalse();
        if (TurnChangeCheck())
        {
            TimeStop();
            GameSceneManager.instance.GiveTurn(!nowCharacter.isPlayer);
            return;
        }
        // The break limits this to a single trigger no matter how many Auto cards are present.
        for (int a = 0; a < nowCharacter.cardList_PlayerPassive.Count; a++)
        {
            if (nowCharacter.cardList_PlayerPassive[a].CheckTag(CardTag.Auto) && nowCharacter.isTurn == true)
            {

                ConditionManager.instance.ActiveTrigger(TriggerEnum.TimeFlow);
                break;
            }
        }
    }

    void TurnBoolFalse()
    {
        GameSceneManager.instance.player.isTurnEnd = false;
        GameSceneManager.instance.enemy.isTurnEnd = false;
    }

    /// <summary>
    /// Ignored unless the player holds the turn, so neither the button nor the Space key can end
    /// the enemy's turn.
    /// </summary>
    public void TurnEndButton()
    {
        if(GameSceneManager.instance.player.isTurn == false)
        {
            return;
        }
        TurnEnd();
    }

    /// <summary>
    /// Can also be called directly for either side, since only TurnEndButton checks whose turn it
    /// is.
    /// </summary>
    public void TurnEnd()
    {
        // A save is requested only on the first pass of a turn and never while a load is in
        // progress; the flag tells the save whether the player is the one passing.
        if ((isPassed == false) && (SaveLoadManager.instance.isLoading == false))
        {
            if (GameSceneManager.instance.player.isTurn)
            {
                SaveLoadManager.instance.SavePressed(true);
            }
            else
            {
                SaveLoadManager.instance.SavePressed(false);
            }
        }
        // Stays true until Setting resets it, so FlowTime keeps ticking time from now on.
        isPassed = true;
    }









    /// <summary>
    /// Inserts five steps at queue positions 0, 2, 4, 6 and 8 with 0.5 s waits at the odd
    /// positions, so the whole sequence runs ahead of anything already queued and in this exact
    /// order.
    /// </summary>
    public void PullTime(Card card)
    {

        nowFlow.InsertCardTask(PullAnim_1, card, 0);
        nowFlow.WaitForInsert(0.5f, 1);
        nowFlow.InsertCardTask(PullAnim_2, card, 2);
        nowFlow.WaitForInsert(0.5f, 3);
        nowFlow.InsertCardTask(PullAnim_3, card, 4);
        nowFlow.WaitForInsert(0.5f, 5);
        nowFlow.InsertTask(PullAnim_4, 6);
        nowFlow.WaitForInsert(0.5f, 7);
        nowFlow.InsertTask(PullAnim_5, 8);
        nowFlow.WaitForInsert(0.5f, 9);
    }

    public void PullAnim_1(Card card) // 가져옴 오른쪽 밀기
    {

        timeline.secondBlockList_Selected.Clear();
        // The side receiving the time is the owner when it holds the turn and still has time left,
        // and otherwise the opponent. PullAnim_3 and TimeWork_Pull use the same test so all three
        // steps pick the same side.
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            timeline.PushRight_After(card.owner.isPlayer, 0, card.amount);
        }
        else
        {
            timeline.PushRight_After(!card.owner.isPlayer, 0, card.amount);
        }
    }

    public void PullAnim_2(Card card) // 마나 가져옴
    {
        // Selects the owner's blocks starting at offset 1 for card.amount blocks, the same range
        // that TimeWork_Pull later removes.
        timeline.SelectSecondBlocks(card.owner.isPlayer, 1, card.amount, false, true);
        timeline.PushUp_Just1();
    }

    public void PullAnim_3(Card card) // 가져옴 옮기기
    {
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            timeline.PushLeft_To(card.owner.isPlayer, 0);
        }
        else
        {
            timeline.PushLeft_To(!card.owner.isPlayer, 0);
        }
        
        // The data change runs after the slide animation, in the same step, so the timeline model
        // and the visuals are updated together before the blocks are lowered.
        TimeWork_Pull(card);
    }

    public void PullAnim_4() // 애니메이션 내리기
    {
        timeline.PushDown_Just1();
    }

    public void PullAnim_5() // 인덱스 확인
    {
        timeline.PosIndexCorrections();
    }
    

    /// <summary>
    /// Adds card.amount blocks for the owner at the receiving side's first target index, then
    /// removes the same count from the owner starting at offset 1. The add happens first so the
    /// index is taken before removal shifts the list.
    /// </summary>
    public void TimeWork_Pull(Card card)
    {
        int index = -1;
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            index = timeline.GetTargetIndex(card.owner.isPlayer, 0);
        }
        else
        {
            index = timeline.GetTargetIndex(!card.owner.isPlayer, 0);
        }
        timeline.AddTime_Turn(index, card.owner.isPlayer, card.amount);
        timeline.RemoveTime_Turn(card.owner.isPlayer, 1, card.amount, false);
    }

    /// <summary>
    /// Same ten-entry insert pattern as PullTime, using the enemy-side steps for the first three
    /// positions.
    /// </summary>
    public void PullTime_Enemy(Card card)
    {

        nowFlow.InsertCardTask(PullAnim_Enemy1, card, 0);
        nowFlow.WaitForInsert(0.5f, 1);
        nowFlow.InsertCardTask(PullAnim_Enemy2, card, 2);
        nowFlow.WaitForInsert(0.5f, 3);
        nowFlow.InsertCardTask(PullAnim_Enemy3, card, 4);
        nowFlow.WaitForInsert(0.5f, 5);
        nowFlow.InsertTask(PullAnim_4, 6);
        nowFlow.WaitForInsert(0.5f, 7);
        nowFlow.InsertTask(PullAnim_5, 8);
        nowFlow.WaitForInsert(0.5f, 9);
    }
    public void PullAnim_Enemy1(Card card) // 가져옴 오른쪽 밀기
    {

        timeline.secondBlockList_Selected.Clear();
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            timeline.PushRight_After(card.owner.isPlayer, 0, card.amount);
        }
        else // 필시의 광채 이펙트 때 무조건 상대 선택
        {
            timeline.PushRight_After(!card.owner.isPlayer, 0, card.amount);
        }
        
    }

    /// <summary>
    /// When the owner holds the turn with time left, the opponent's blocks are taken from offset 0;
    /// otherwise from offset 1.
    /// </summary>
    public void PullAnim_Enemy2(Card card) // 시간 가져옴
    {
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            timeline.SelectSecondBlocks(!card.owner.isPlayer, 0, card.amount, false, true);
        }
        else // 플레이어 일방적 타이밍 때문에 무조건 1로 설정
        {
            timeline.SelectSecondBlocks(!card.owner.isPlayer, 1, card.amount, false, true);
        }

        timeline.PushUp_Just1();
    }

    public void PullAnim_Enemy3(Card card) // 가져옴 옮기기
    {
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            timeline.PushLeft_To(card.owner.isPlayer, 0);
        }
        else
        {
            timeline.PushLeft_To(!card.owner.isPlayer, 0);
        }
        
        TimeWork_EnemyPull(card);
    }
    

    /// <summary>
    /// The insert index always comes from the owner's side at offset 0, whatever side the animation
    /// used. Blocks are added for the opponent and removed from the opponent starting at offset 1.
    /// </summary>
    public void TimeWork_EnemyPull(Card card)
    {
        int index = timeline.GetTargetIndex(card.owner.isPlayer, 0);
        timeline.AddTime_Turn(index, !card.owner.isPlayer, card.amount);
        timeline.RemoveTime_Turn(!card.owner.isPlayer, 1, card.amount, true);
    }

    /// <summary>
    /// Same ten-entry insert pattern as PullTime, using the push steps.
    /// </summary>
    public void PushTime(Card card)
    {

        nowFlow.InsertCardTask(PushAnim_1, card, 0);
        nowFlow.WaitForInsert(0.5f, 1);
        nowFlow.InsertCardTask(PushAnim_2, card, 2);
        nowFlow.WaitForInsert(0.5f, 3);
        nowFlow.InsertCardTask(PushAnim_3, card, 4);
        nowFlow.WaitForInsert(0.5f, 5);
        nowFlow.InsertTask(PushAnim_4, 6);
        nowFlow.WaitForInsert(0.5f, 7);
        nowFlow.InsertTask(PushAnim_5, 8);
        nowFlow.WaitForInsert(0.5f, 9);
    }

    /// <summary>
    /// Selects up to card.amount of the owner's blocks from offset 0; the selected count, which may
    /// be smaller than card.amount, sets how far the blocks are pushed. If the owner's remaining
    /// time covers the whole selection, the gap opens after offset 1; otherwise it opens at an
    /// index computed for that count.
    /// </summary>
    public void PushAnim_1(Card card) // 시간 보냄 오른쪽 밀기
    {

        timeline.secondBlockList_Selected.Clear();
        timeline.SelectSecondBlocks(card.owner.isPlayer, 0, card.amount, false, true);
        if (timeline.GetTime(card.owner.isPlayer) >= timeline.secondBlockList_Selected.Count)
        {
            timeline.PushRight_After(card.owner.isPlayer, 1, timeline.secondBlockList_Selected.Count);
        }
        else
        {
            timeline.PushRight_AfterIndex(timeline.GetTargetIndex_IndexForPush(card.owner.isPlayer, timeline.secondBlockList_Selected.Count), timeline.secondBlockList_Selected.Count);
        }
    }

    public void PushAnim_2(Card card)
    {
        timeline.PushUp_Just1();
    }
        
        

    /// <summary>
    /// Must repeat PushAnim_1's time test, since the selection count is unchanged in between and
    /// the destination has to match the opened gap.
    /// </summary>
    public void PushAnim_3(Card card)
    {
        if (timeline.GetTime(card.owner.isPlayer) >= timeline.secondBlockList_Selected.Count)
        {
            timeline.PushRight_To(card.owner.isPlayer, 1);
        }
        else
        {
            timeline.PushRight_ToIndex(timeline.GetTargetIndex_IndexForPush(card.owner.isPlayer, timeline.secondBlockList_Selected.Count));
        }

        TimeWork_Push(card);
    }

    public void PushAnim_4() // 애니메이션 내리기
    {
        timeline.PushDown_Just1();
    }

    public void PushAnim_5() // 인덱스 확인
    {
        timeline.PosIndexCorrections();
    }
   
    
    /// <summary>
    /// The branch is tested before RemoveTime_Turn changes the owner's time, so it matches the
    /// animation. Blocks are added at the chosen index, then the same number is removed from the
    /// owner at offset 0.
    /// </summary>
    public void TimeWork_Push(Card card)
    {
        int index = -1;
        if (timeline.GetTime(card.owner.isPlayer) >= timeline.secondBlockList_Selected.Count)
        {
            index = timeline.GetTargetIndex(card.owner.isPlayer, 1);
        }
        else
        {
            index = timeline.GetTargetIndex_IndexForPush(card.owner.isPlayer, timeline.secondBlockList_Selected.Count);
        }
        timeline.AddTime_Turn(index, card.owner.isPlayer, timeline.secondBlockList_Selected.Count);
        timeline.RemoveTime_Turn(card.owner.isPlayer, 0, timeline.secondBlockList_Selected.Count, true);
    }

    /// <summary>
    /// Same ten-entry insert pattern as PushTime, aimed at the opponent's blocks.
    /// </summary>
    public void PushTime_Enemy(Card card)
    {

        nowFlow.InsertCardTask(PushAnim_Enemy1, card, 0);
        nowFlow.WaitForInsert(0.5f, 1);
        nowFlow.InsertCardTask(PushAnim_Enemy2, card, 2);
        nowFlow.WaitForInsert(0.5f, 3);
        nowFlow.InsertCardTask(PushAnim_Enemy3, card, 4);
        nowFlow.WaitForInsert(0.5f, 5);
        nowFlow.InsertTask(PushAnim_Enemy4, 6);
        nowFlow.WaitForInsert(0.5f, 7);
        nowFlow.InsertTask(PushAnim_Enemy5, 8);
        nowFlow.WaitForInsert(0.5f, 9);
    }
    public void PushAnim_Enemy1(Card card) // 시간 보냄 오른쪽 밀기
    {

        timeline.secondBlockList_Selected.Clear();
        timeline.SelectSecondBlocks(!card.owner.isPlayer, 0, card.amount, false, true);
        if (timeline.GetTime(!card.owner.isPlayer) >= timeline.secondBlockList_Selected.Count)
        {
            timeline.PushRight_After(!card.owner.isPlayer, 1, timeline.secondBlockList_Selected.Count);
        }
        else
        {
            timeline.PushRight_AfterIndex(timeline.GetTargetIndex_IndexForPush(!card.owner.isPlayer, timeline.secondBlockList_Selected.Count), timeline.secondBlockList_Selected.Count);
        }
    }

    public void PushAnim_Enemy2(Card card)
    {
        timeline.PushUp_Just1();
    }



    public void PushAnim_Enemy3(Card card)
    {
        if (timeline.GetTime(!card.owner.isPlayer) >= timeline.secondBlockList_Selected.Count)
        {
            timeline.PushRight_To(!card.owner.isPlayer, 1);
        }
        else
        {
            timeline.PushRight_ToIndex(timeline.GetTargetIndex_IndexForPush(!card.owner.isPlayer, timeline.secondBlockList_Selected.Count));
        }

        TimeWork_EnemyPush(card);
    }

    public void PushAnim_Enemy4() // 애니메이션 내리기
    {
        timeline.PushDown_Just1();
    }

    public void PushAnim_Enemy5() // 인덱스 확인
    {
        timeline.PosIndexCorrections();
    }


    public void TimeWork_EnemyPush(Card card)
    {
        int index = -1;
        // The condition checks the opponent's time, as PushAnim_Enemy1 and PushAnim_Enemy3 do,
        // so the branch here matches the animation.
        if (timeline.GetTime(!card.owner.isPlayer) >= timeline.secondBlockList_Selected.Count)
        {
            index = timeline.GetTargetIndex(!card.owner.isPlayer, 1);
        }
        else
        {
            index = timeline.GetTargetIndex_IndexForPush(!card.owner.isPlayer, timeline.secondBlockList_Selected.Count);
        }

        timeline.AddTime_Turn(index, !card.owner.isPlayer, timeline.secondBlockList_Selected.Count);
        timeline.RemoveTime_Turn(!card.owner.isPlayer, 0, timeline.secondBlockList_Selected.Count, true);
    }

    /// <summary>
    /// Same ten-entry insert pattern as PullTime, using the take steps.
    /// </summary>
    public void TakeTime(Card card) // 적 시간 가져오기
    {

        nowFlow.InsertCardTask(TakeAnim_1, card, 0);
        nowFlow.WaitForInsert(0.5f, 1);
        nowFlow.InsertCardTask(TakeAnim_2, card, 2);
        nowFlow.WaitForInsert(0.5f, 3);
        nowFlow.InsertCardTask(TakeAnim_3, card, 4);
        nowFlow.WaitForInsert(0.5f, 5);
        nowFlow.InsertTask(TakeAnim_4, 6);
        nowFlow.WaitForInsert(0.5f, 7);
        nowFlow.InsertTask(TakeAnim_5, 8);
        nowFlow.WaitForInsert(0.5f, 9);
    }

    /// <summary>
    /// Selects up to card.amount of the opponent's blocks. The gap opened on the receiving side is
    /// sized by the selected count, not by card.amount, so a short opponent moves fewer blocks.
    /// </summary>
    public void TakeAnim_1(Card card) // 회색 보라색 전부 선택 후 밀기
    {
        timeline.secondBlockList_Selected.Clear();
        timeline.SelectSecondBlocks(!card.owner.isPlayer, 0, card.amount, false, true);
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            timeline.PushRight_After(card.owner.isPlayer, 0, timeline.secondBlockList_Selected.Count);
        }
        else
        {
            timeline.PushRight_After(!card.owner.isPlayer, 0, timeline.secondBlockList_Selected.Count);
        }
    }

    public void TakeAnim_2(Card card) // 보라색 모두 가져옴
    {
        timeline.PushUp_Just1();
    }

    public void TakeAnim_3(Card card)
    {
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            timeline.PushLeft_To(card.owner.isPlayer, 0);
        }
        else
        {
            timeline.PushLeft_To(!card.owner.isPlayer, 0);
        }
        
        TimeWork_Take(card);
    }

    public void TakeAnim_4() // 애니메이션 내리기
    {
        timeline.PushDown_Just1();
    }


    public void TakeAnim_5() // 인덱스 확인
    {
        timeline.PosIndexCorrections();
    }

    /// <summary>
    /// The receiving index uses the same owner-or-opponent test as the take animations. The
    /// selected count is added for the owner and removed from the opponent at offset 0.
    /// </summary>
    public void TimeWork_Take(Card card)
    {
        int index = -1;
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            index = timeline.GetTargetIndex(card.owner.isPlayer, 0);
        }
        else
        {
            index = timeline.GetTargetIndex(!card.owner.isPlayer, 0);
        }

        timeline.AddTime_Turn(index, card.owner.isPlayer, timeline.secondBlockList_Selected.Count);
        timeline.RemoveTime_Turn(!card.owner.isPlayer, 0, timeline.secondBlockList_Selected.Count, true);
    }

    /// <summary>
    /// Same ten-entry insert pattern as PullTime, using the choose steps.
    /// </summary>
    public void ChooseTime(Card card)
    {

        nowFlow.InsertCardTask(ChooseAnim_1, card, 0);
        nowFlow.WaitForInsert(0.5f, 1);
        nowFlow.InsertCardTask(ChooseAnim_2, card, 2);
        nowFlow.WaitForInsert(0.5f, 3);
        nowFlow.InsertCardTask(ChooseAnim_3, card, 4);
        nowFlow.WaitForInsert(0.5f, 5);
        nowFlow.InsertTask(ChooseAnim_4, 6);
        nowFlow.WaitForInsert(0.5f, 7);
        nowFlow.InsertTask(ChooseAnim_5, 8);
        nowFlow.WaitForInsert(0.5f, 9);
    }

    public void ChooseAnim_1(Card card) // 끼워 넣기 시 오른쪽 이동
    {
        timeline.secondBlockList_Selected.Clear();
        timeline.SelectSecondBlocks(card.owner.isPlayer, 0, card.amount, false, false);
        // The fixed index 10 here must match ChooseAnim_3 and TimeWork_Choose, or the blocks would
        // land somewhere other than the gap.
        timeline.PushRight_AfterIndex(10, timeline.secondBlockList_Selected.Count);
    }

    public void ChooseAnim_2(Card card)
    {
        timeline.PushUp_Just1();
    }

    public void ChooseAnim_3(Card card) // 시간 이동
    {
        timeline.PushRight_ToIndex(10);
        TimeWork_Choose(card);
    }

    public void ChooseAnim_4() // 애니메이션 내리기
    {
        timeline.PushDown_Just1();
    }


    public void ChooseAnim_5() // 인덱스 확인
    {
        timeline.PosIndexCorrections();
    }

    /// <summary>
    /// Uses AddTime with an index resolved from position 10 rather than AddTime_Turn, then removes
    /// the selected count from the owner at offset 0.
    /// </summary>
    public void TimeWork_Choose(Card card)
    {
        timeline.AddTime(card.owner.isPlayer, timeline.GetTargetIndex_Index(10), timeline.secondBlockList_Selected.Count);
        timeline.RemoveTime_Turn(card.owner.isPlayer, 0, timeline.secondBlockList_Selected.Count, true);
    }








    /// <summary>
    /// Four steps at positions 0, 2, 4 and 6 with waits in between; there is no fifth step, because
    /// destroyed blocks are only re-indexed, not lowered.
    /// </summary>
    public void RemoveTime_Both(Card card)
    {
        nowFlow.InsertCardTask(RemoveAnim_Both1, card, 0);
        nowFlow.WaitForInsert(0.5f, 1);
        nowFlow.InsertCardTask(RemoveAnim_Both2, card, 2);
        nowFlow.WaitForInsert(0.5f, 3);
        nowFlow.InsertCardTask(RemoveAnim_Both3, card, 4);
        nowFlow.WaitForInsert(0.5f, 5);
        nowFlow.InsertTask(RemoveAnim_Both4, 6);
        nowFlow.WaitForInsert(0.5f, 7);
    }

    /// <summary>
    /// Both sides' selections go into one shared list, so step two animates the destruction of both
    /// at once.
    /// </summary>
    public void RemoveAnim_Both1(Card card)
    {
        timeline.secondBlockList_Selected.Clear();
        timeline.SelectSecondBlocks(card.owner.isPlayer, 0, card.amount, false, true);
        timeline.SelectSecondBlocks(!card.owner.isPlayer, 0, card.amount, false, true);
    }

    /// <summary>
    /// The model is changed before the destroy animation starts, so the re-indexing in the next
    /// step sees the shortened lists.
    /// </summary>
    public void RemoveAnim_Both2(Card card) // 없어짐
    {
        TimeWork_BothRemove(card);
        timeline.Anim_Destroy();
    }

    /// <summary>
    /// SetIndex must run before PosIndexCorrections so positions are corrected against the new
    /// indices.
    /// </summary>
    public void RemoveAnim_Both3(Card card) // 좌표 땡김
    {
        timeline.SetIndex();
        timeline.PosIndexCorrections();
    }

    public void RemoveAnim_Both4()
    {
        timeline.Anim_DestroyDone();
    }

    /// <summary>
    /// Removes up to card.amount blocks from each side starting at offset 0.
    /// </summary>
    public void TimeWork_BothRemove(Card card)
    {
        timeline.RemoveTime_Turn(card.owner.isPlayer, 0, card.amount, true);
        timeline.RemoveTime_Turn(!card.owner.isPlayer, 0, card.amount, true);
    }



    /// <summary>
    /// Same four-entry pattern as RemoveTime_Both, for the owner's blocks only.
    /// </summary>
    public void RemoveTime(Card card) // 시간 없애기
    {

        nowFlow.InsertCardTask(RemoveAnim_1, card, 0);
        nowFlow.WaitForInsert(0.5f, 1);
        nowFlow.InsertCardTask(RemoveAnim_2, card, 2);
        nowFlow.WaitForInsert(0.5f, 3);
        nowFlow.InsertCardTask(RemoveAnim_3, card, 4);
        nowFlow.WaitForInsert(0.5f, 5);
        nowFlow.InsertTask(RemoveAnim_4, 6);
        nowFlow.WaitForInsert(0.5f, 7);
    }

    /// <summary>
    /// Overpay cards select overpayAmount instead of amount, and TimeWork_Remove makes the same
    /// choice, so the destroyed blocks match the removed time.
    /// </summary>
    public void RemoveAnim_1(Card card)
    {
        timeline.secondBlockList_Selected.Clear();
        if (card.CheckTag(CardTag.Overpay))
        {
            timeline.SelectSecondBlocks(card.owner.isPlayer, 0, card.overpayAmount, false, true);
        }
        else
        {
            timeline.SelectSecondBlocks(card.owner.isPlayer, 0, card.amount, false, true);
        }
        
    }

    public void RemoveAnim_2(Card card) // 없어짐
    {
        TimeWork_Remove(card);
        timeline.Anim_Destroy();
    }

    public void RemoveAnim_3(Card card) // 좌표 땡김
    {
        timeline.SetIndex();
        timeline.PosIndexCorrections();
    }

    public void RemoveAnim_4()
    {
        timeline.Anim_DestroyDone();
    }

    /// <summary>
    /// Mirrors RemoveAnim_1's amount choice; changing one without the other desynchronizes model
    /// and animation.
    /// </summary>
    public void TimeWork_Remove(Card card)
    {
        if (card.CheckTag(CardTag.Overpay))
        {
            timeline.RemoveTime_Turn(card.owner.isPlayer, 0, card.overpayAmount, true);
        }
        else
        {
            timeline.RemoveTime_Turn(card.owner.isPlayer, 0, card.amount, true);
        }
        
    }


    /// <summary>
    /// Same four-entry pattern as RemoveTime, aimed at the opponent's blocks.
    /// </summary>
    public void RemoveTime_Enemy(Card card)
    {
        nowFlow.InsertCardTask(RemoveAnim_Enemy1, card, 0);
        nowFlow.WaitForInsert(0.5f, 1);
        nowFlow.InsertCardTask(RemoveAnim_Enemy2, card, 2);
        nowFlow.WaitForInsert(0.5f, 3);
        nowFlow.InsertCardTask(RemoveAnim_Enemy3, card, 4);
        nowFlow.WaitForInsert(0.5f, 5);
        nowFlow.InsertTask(RemoveAnim_Enemy4, 6);
        nowFlow.WaitForInsert(0.5f, 7);
    }

    public void RemoveAnim_Enemy1(Card card)
    {
        timeline.secondBlockList_Selected.Clear();
        timeline.SelectSecondBlocks(!card.owner.isPlayer, 0, card.amount, false, true);
    }

    public void RemoveAnim_Enemy2(Card card) // 없어짐
    {
        TimeWork_EnemyRemove(card);
        timeline.Anim_Destroy();
    }

    public void RemoveAnim_Enemy3(Card card) // 좌표 땡김
    {
        timeline.SetIndex();
        timeline.PosIndexCorrections();
    }

    public void RemoveAnim_Enemy4()
    {
        timeline.Anim_DestroyDone();
    }

    public void TimeWork_EnemyRemove(Card card)
    {
        timeline.RemoveTime_Turn(!card.owner.isPlayer, 0, card.amount, true);
    }

    /// <summary>
    /// Same four-entry pattern as RemoveTime, but the steps create new time for the owner instead
    /// of destroying it.
    /// </summary>
    public void MakeTime(Card card)
    {

        nowFlow.InsertCardTask(MakeAnim_1, card, 0);
        nowFlow.WaitForInsert(0.5f, 1);
        nowFlow.InsertCardTask(MakeAnim_2, card, 2);
        nowFlow.WaitForInsert(0.5f, 3);
        nowFlow.InsertCardTask(MakeAnim_3, card, 4);
        nowFlow.WaitForInsert(0.5f, 5);
        nowFlow.InsertTask(MakeAnim_4, 6);
        nowFlow.WaitForInsert(0.5f, 7);
    }

    /// <summary>
    /// Selects the last card.amount blocks of the full block list; with 12 blocks and amount 3,
    /// indices 9, 10 and 11. card.amount must not exceed the block count, or the start index
    /// becomes negative and the list indexer throws.
    /// </summary>
    public void MakeAnim_1(Card card) // 회색 보라색 전부 선택 후 밀기
    {
        timeline.secondBlockList_Selected.Clear();
        for (int a = timeline.secondBlockList.Count - card.amount; a < timeline.secondBlockList.Count; a++)
        {
            timeline.secondBlockList_Selected.Add(timeline.secondBlockList[a]);
        }
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            timeline.PushRight_After(card.owner.isPlayer, 0, card.amount);
        }
        else
        {
            timeline.PushRight_After(!card.owner.isPlayer, 0, card.amount);
        }
    }

    /// <summary>
    /// Plays the used animation on the selected tail blocks before they are moved into place.
    /// </summary>
    public void MakeAnim_2(Card card) // 회색 모두 사용됨
    {
        timeline.Anim_Use();
    }

    public void MakeAnim_3(Card card)
    {
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            timeline.PushLeft_To(card.owner.isPlayer, 0);
        }
        else
        {
            timeline.PushLeft_To(!card.owner.isPlayer, 0);
        }
        
        TimeWork_Make(card);
    }

    public void MakeAnim_4() // 보라색 사용된 색깔로 변경
    {
        timeline.Anim_Make();
    }

    
    /// <summary>
    /// Only adds time, at the receiving side's first target index; unlike push or pull, nothing is
    /// removed anywhere.
    /// </summary>
    public void TimeWork_Make(Card card)
    {
        int index = -1;
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            index = timeline.GetTargetIndex(card.owner.isPlayer, 0);
        }
        else
        {
            index = timeline.GetTargetIndex(!card.owner.isPlayer, 0);
        }

        timeline.AddTime_Turn(index, card.owner.isPlayer, card.amount);
    }

    /// <summary>
    /// Same four-entry pattern as MakeTime, with the created time credited to the opponent.
    /// </summary>
    public void MakeTime_Enemy(Card card)
    {
        nowFlow.InsertCardTask(MakeAnim_Enemy1, card, 0);
        nowFlow.WaitForInsert(0.5f, 1);
        nowFlow.InsertCardTask(MakeAnim_Enemy2, card, 2);
        nowFlow.WaitForInsert(0.5f, 3);
        nowFlow.InsertCardTask(MakeAnim_Enemy3, card, 4);
        nowFlow.WaitForInsert(0.5f, 5);
        nowFlow.InsertTask(MakeAnim_Enemy4, 6);
        nowFlow.WaitForInsert(0.5f, 7);
    }

    public void MakeAnim_Enemy1(Card card)
    {
        timeline.secondBlockList_Selected.Clear();
        for (int a = timeline.secondBlockList.Count - card.amount; a < timeline.secondBlockList.Count; a++)
        {
            timeline.secondBlockList_Selected.Add(timeline.secondBlockList[a]);
        }
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            timeline.PushRight_After(card.owner.isPlayer, 0, card.amount);
        }
        else
        {
            timeline.PushRight_After(!card.owner.isPlayer, 0, card.amount);
        }
    }

    public void MakeAnim_Enemy2(Card card) // 회색 모두 사용됨
    {
        timeline.Anim_Use();
    }

    public void MakeAnim_Enemy3(Card card)
    {
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            timeline.PushLeft_To(card.owner.isPlayer, 0);
        }
        else
        {
            timeline.PushLeft_To(!card.owner.isPlayer, 0);
        }
        
        TimeWork_EnemyMake(card);
    }

    public void MakeAnim_Enemy4() // 보라색 사용된 색깔로 변경
    {
        timeline.Anim_Make();
    }


    public void TimeWork_EnemyMake(Card card)
    {
        int index = -1;
        if (card.owner.isTurn && timeline.GetTime(card.owner.isPlayer) != 0)
        {
            index = timeline.GetTargetIndex(card.owner.isPlayer, 0);
        }
        else
        {
            index = timeline.GetTargetIndex(!card.owner.isPlayer, 0);
        }

        // Identical to TimeWork_Make except that the new blocks are added for the opponent rather
        // than the owner.
        timeline.AddTime_Turn(index, !card.owner.isPlayer, card.amount);
    }
}
