/*
 * Keeps the battle's turn order as a list of one-second entries, each owned by the player or the
 * enemy, and mirrors it on a row of pooled UI blocks that share its indices. Setting builds the
 * opening sequence and lays out the blocks. BlockSync recolors the blocks from the entries and
 * expands any marker it reaches into the owner's next turn. Callers locate seconds with the
 * GetTargetIndex family, gather blocks into secondBlockList_Selected, then move or animate them,
 * or insert and remove entries. Each passing second is hidden by SecondFlow_BeforeWork and later
 * compacted by ShowAll, which recycles hidden blocks to the end, while helper icons placed by
 * SetImage count down toward a card's cast time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Timeline : MonoBehaviour
{
    /// <summary>
    /// Decides which side opens the standard layout in Setting; the training and default layouts
    /// ignore it.
    /// </summary>
    public bool isEnemyFirst = false;
    public Vector3 standardVec3;
    public int nowBlockIndex;
    /// <summary>
    /// Pooled UI blocks, one per visible second. Block a is drawn from timeInfoList[a], so
    /// timeInfoList must hold at least as many entries as this list for BlockSync.
    /// </summary>
    public List<SecondBlock> secondBlockList;

    /// <summary>
    /// Helper icons created by SetImage; each timeLeft drops by one per second in
    /// SecondFlow_BeforeWork.
    /// </summary>
    public List<SecondBlockHelper> secondBlockHelperList;
    public GameObject secondBlockFolder;
    public SecondBlockHelper secondBlockHelper;
    public GameObject helperIns;
    public GameObject helperFolder;
    public Vector3 helperPos;

    /// <summary>
    /// Logical sequence of seconds in turn order; entries flagged used stay in place until ShowAll
    /// removes them.
    /// </summary>
    public List<TimeInfo> timeInfoList;
    /// <summary>
    /// Copy written by Save and restored by Load.
    /// </summary>
    public List<TimeInfo> timeInfoList_Saved;
    private SecondBlock[] secondBlockArray;
    private GameObject secondBlockIns;
    private Vector2 pieceSizeVec2;
    /// <summary>
    /// Width of one block in UI units; layouts centre the row by offsetting half the block count
    /// times this width.
    /// </summary>
    public float pieceWidth;
    public float pieceHeight;
    private Vector3 posVec3;

    public Color playerColor;
    public Color enemyColor;
    
    public RectTransform rect;
    public Vector3 destination;
    public float destinationTime;
    public float savedTime;
    public float destinationRatio;

    /// <summary>
    /// Blocks gathered by SelectSecondBlocks or SelectSecondBlock_Index for the Push and Anim
    /// methods; no method here clears it.
    /// </summary>
    public List<SecondBlock> secondBlockList_Selected;
    public Animator anim;

    void Start()
    {
        
    }
    void Update()
    {
        
    }

    /// <summary>
    /// Plays the down animation on every helper whose countdown has not reached zero.
    /// </summary>
    public void DownHelperImage_First()
    {
        for(int a=0; a< secondBlockHelperList.Count; a++)
        {
            if(secondBlockHelperList[a].timeLeft <=0)
            {
                continue;
            }
            secondBlockHelperList[a].DownAnim();
        }
    }

    /// <summary>
    /// Destroys only the first helper whose countdown reached zero, then returns, so several
    /// finished helpers need several calls.
    /// </summary>
    public void DestroyHelperImage_First()
    {
        for (int a = 0; a < secondBlockHelperList.Count; a++)
        {
            if (secondBlockHelperList[a].timeLeft <= 0)
            {
                secondBlockHelperList[a].DestroyTemp();

                Destroy(secondBlockHelperList[a].gameObject);
                secondBlockHelperList.RemoveAt(a);
                return;
            }
        }
        return;
    }

    public void MoveSecondBlockHelpers()
    {
        for(int a = 0; a < secondBlockHelperList.Count; a++)
        {

        }
    }

    public void Setting()
    {
        // Rebuilds from scratch: entries and helpers are discarded, the opening turns are
        // appended, then blocks are collected, laid out and aligned by ShowAll.
        timeInfoList.Clear();
        secondBlockList.Clear();
        for (int a = secondBlockHelperList.Count - 1; a > -1; a--)
        {
            Destroy(secondBlockHelperList[a].gameObject);
        }
        secondBlockHelperList.Clear();

        if (GameSceneManager.instance.isBattleNow == true)
        {
        }
        else
        {
            // Outside battle the timeline animates out but is still rebuilt below.
            anim.SetTrigger("Timeline_Out");
        }
        

        //기본 설정
        //적 먼저인지
        if (GameSceneManager.instance.tester.isEnemyTestNow == true )
        {
            //유저 지정 테스트라면
            isEnemyFirst = true;
        }

        //맵 유형에 따른 시간대 지정
        if(MapManager.instance.timeline_Map.GetDayType() == Timeline_Map.DayType.Day)
        {
            isEnemyFirst = false;
        }else if(MapManager.instance.timeline_Map.GetDayType() == Timeline_Map.DayType.Night)
        {
            isEnemyFirst = true;
        }


        // Standard layout: alternating turns of 1 to 8 seconds for each side, such as P, E, PP, EE
        // with the player first. One marker-ended turn of map length per side follows.
        if (GameSceneManager.instance.isStandard == true)
        {
            for (int a = 1; a < 9; a++)
            {
                if (isEnemyFirst == true)
                {
                    AddTime(false, -1, a, false);
                    AddTime(true, -1, a, false);
                }
                else
                {
                    AddTime(true, -1, a, false);
                    AddTime(false, -1, a, false);
                }
            }

            if (isEnemyFirst == true)
            {
                AddTime(false, -1, MapManager.instance.GetMapTime(false), true);
                AddTime(true, -1, MapManager.instance.GetMapTime(true), true);
            }
            else
            {
                AddTime(true, -1, MapManager.instance.GetMapTime(true), true);
                AddTime(false, -1, MapManager.instance.GetMapTime(false), true);
            }
        }else if (SaveLoadManager.instance.isTraining == true)
        {
            // Training turn lengths are used in order, alternating sides and starting with the
            // player unless the training puts the enemy first. The two marker turns then continue
            // with whichever side comes next.
            bool isFirstSec = !GameSceneManager.instance.trainingEdit.nowTraining.isEnemyFirst;
            for( int a = 0; a < GameSceneManager.instance.trainingEdit.nowTraining.secondList.Count; a++)
            {
                AddTime(isFirstSec, -1, GameSceneManager.instance.trainingEdit.nowTraining.secondList[a], false);
                isFirstSec = !isFirstSec;
            }
            AddTime(isFirstSec, -1, MapManager.instance.GetMapTime(isFirstSec), true);
            AddTime(!isFirstSec, -1, MapManager.instance.GetMapTime(!isFirstSec), true);
        }
        else
        {
            // Default layout: one marker-ended turn per side, player first.
            AddTime(true, -1, MapManager.instance.GetMapTime(true), true);
            AddTime(false, -1, MapManager.instance.GetMapTime(false), true);
        }



        // Blocks are gathered after the entries exist, so the layout below and ShowAll can color
        // them from timeInfoList.
        GetNewList();

        for (int a = 0; a < secondBlockList.Count; a++)
        {
            pieceSizeVec2.x = pieceWidth;
            pieceSizeVec2.y = pieceHeight;
            secondBlockList[a].rect.sizeDelta = pieceSizeVec2;

            // Count / 2 is integer division; with 20 blocks of width 50, block 0 sits at -475 and
            // block 19 at 475, centred on standardVec3.
            posVec3.x = -(secondBlockList.Count / 2) * pieceWidth + a * pieceWidth + 0.5f * pieceWidth;
            secondBlockList[a].targetVec3.x = posVec3.x;
            secondBlockList[a].rect.anchoredPosition3D = posVec3 + standardVec3;
        }

        // ShowAll also runs BlockSync, which colors the blocks and expands any markers within the
        // block row.
        ShowAll();

    }

    public void ManualMarkerWork()
    {
        // The count is fixed before the loop, so turns appended by MarkerWork are not expanded in
        // the same pass.
        int targetInt = timeInfoList.Count;
        for (int a = 0; a < targetInt; a++)
        {
            if (timeInfoList[a].isMarker == true)
            {
                MarkerWork(a);
            }
        }
    }

    //현재 타임라인 시간인지 인식
    public int GetTargetIndex(bool isPlayer, int turnAfter , bool isFromBack = false)
    {
        // Finds a timeInfoList index for the side. With turnAfter 0 it is the side's first unused
        // second, otherwise the first second of its turnAfter-th later turn. With isFromBack it is
        // the last second of the turn turnAfter turns ahead. For P P E E P P E and the player,
        // turnAfter 1 gives 4, and isFromBack with 0 gives 1. Returns -1 when the scan ends first.
        int targetIndex = -1;
        int targetTurn = timeInfoList.FindIndex(a => a.isPlayer == isPlayer && a.isUsed == false);
        int turnLefted = turnAfter;

        if(isFromBack == true)
        {
            turnLefted++;
        }else if (turnLefted == 0)
        {
            targetIndex = targetTurn;
        }

        if (targetIndex == -1)
        {
            for (int a = targetTurn + 1; a < timeInfoList.Count; a++)
            {
                if (timeInfoList[a].isUsed == true)
                {
                    continue;
                }

                // A side change marks a turn boundary; the previous entry is compared even when it
                // is used.
                if (timeInfoList[a - 1].isPlayer != timeInfoList[a].isPlayer)
                {
                    if (isFromBack == true)
                    {
                        if (timeInfoList[a].isPlayer != isPlayer)
                        {
                            turnLefted--;
                            if (turnLefted <= 0)
                            {
                                // Entering the other side ends the counted turn, so its last
                                // second is the entry before.
                                targetIndex = a - 1;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (timeInfoList[a].isPlayer == isPlayer)
                        {
                            turnLefted--;
                            if (turnLefted <= 0)
                            {
                                targetIndex = a;
                                break;
                            }
                        }
                    }
                }

            }
        }

        return targetIndex;
    }

    public int GetTargetIndex_IndexForPush(bool isPlayer, int index)
    {
        // Walks visible blocks only, tracking their position. Each own-side block uses up one of
        // index, and the first other-side block met after index went negative is returned. With no
        // such block the last visible position comes back, or -1 when none are visible.
        int targetIndex = -1;

        for (int a = 0; a < secondBlockList.Count; a++)
        {
            if (secondBlockList[a].isVisible == false)
            {
                continue;
            }
            targetIndex++;

            if (secondBlockList[a].isPlayer != isPlayer)
            {
                if (index < 0)
                {
                    return targetIndex;
                }
            }
            else
            {
                index--;
            }
        }

        return targetIndex;
    }

    public int GetTargetIndex_Index(int index)
    {
        // Maps a position among visible blocks to its list index: with blocks 0 and 1 hidden,
        // index 0 returns 2. Returns -1 when fewer blocks are visible.
        int targetIndex = -1;

        for (int a = 0; a < secondBlockList.Count; a++)
        {
            if (secondBlockList[a].isVisible == false)
            {
                continue;
            }

            if(index == 0)
            {
                return a;
            }
            else
            {
                index--;
            }
        }

        return targetIndex;
    }

    //타임라인 안에서 선택
    public void SelectSecondBlocks(bool isPlayer, int turnAfter, int secondMany, bool isFromBack, bool isRecursive)
    {
        // The selection is appended to secondBlockList_Selected, which is not cleared here.
        int targetIndex = GetTargetIndex(isPlayer, turnAfter, isFromBack);
        int notFoundCount = 0;
        bool isTargetIndexCorrected = false;
        bool isEnemyTurnMeet = false;

        //너무 뒤  참조
        if (targetIndex + secondMany >= secondBlockList.Count || targetIndex == -1)
        {
            // A range past the end, or a missing target, shifts back to the last secondMany blocks
            // and skips the side check. With 20 blocks and 3 wanted this gives start 17, and even
            // an original start of 17 is marked corrected.
            targetIndex = secondBlockList.Count - secondMany;
            isTargetIndexCorrected = true;

        }

        for (int a = targetIndex; a< targetIndex + secondMany; a++)
        {
            // The side comes from the block's color, which BlockSync copied from timeInfoList;
            // once an other-side block appears, it and every later block in the range count as not
            // found.
            if (isTargetIndexCorrected == false && secondBlockList[a].isPlayer != isPlayer)
            {
                notFoundCount++;
                isEnemyTurnMeet = true;
            }
            else
            {
                if(isEnemyTurnMeet == true)
                {
                    notFoundCount++;
                }
                else
                {
                    secondBlockList_Selected.Add(secondBlockList[a]);
                }
            }
            
        }

        if(isRecursive == true)
        {
            if(notFoundCount != 0)
            {
                BlockSync();
                // Missing seconds are taken from the side's next turn; BlockSync first refreshes
                // block sides so the next lookup reads current colors.
                SelectSecondBlocks(isPlayer , turnAfter + 1, notFoundCount, isFromBack, isRecursive);
            }
        }
    }
    public void SelectSecondBlock_Index(int index)
    {
        int targetIndex = GetTargetIndex_Index(index);
        // Index must fall within the visible blocks, since a -1 from the lookup cannot be used as
        // a list index.
        secondBlockList_Selected.Add(secondBlockList[targetIndex]);
    }

    //------------------------------------------
    public void PosIndexCorrections()
    {
        for(int a = 0; a < secondBlockList.Count; a++)
        {
            secondBlockList[a].PosIndexCorrection();
        }
    }

    //시간초 까지 밂
    public void PushRight_AfterIndex(int index, int secondMany)
    {
        // Every block from the index-th visible one to the end moves right by secondMany.
        int targetIndex = GetTargetIndex_Index(index);
        for (int a = targetIndex ; a < secondBlockList.Count; a++)
        {
            secondBlockList[a].SetMoveRight(secondMany);
        }
    }

    //시간초 까지 밂
    public void PushRight_After(bool isPlayer, int turnAfter, int secondMany, bool isFromBack = false)
    {
        // The index comes from timeInfoList but is applied to secondBlockList, relying on the two
        // lists staying aligned.
        int targetIndex = GetTargetIndex(isPlayer, turnAfter, isFromBack);
        if (targetIndex == -1)
        {
            return;
        }
        for (int a = targetIndex ; a< secondBlockList.Count; a++)
        {
            secondBlockList[a].SetMoveRight(secondMany);
        }
    }
    //시간초 아닌것도 밂
    public void PushLeft_After(bool isPlayer, int turnAfter, int secondMany, bool isFromBack)
    {
        int targetIndex = GetTargetIndex(isPlayer, turnAfter, isFromBack);

        // Targets past the block row, or missing ones, leave every block unmoved.
        if (targetIndex >= secondBlockList.Count || targetIndex == -1)
        {
            return;
        }

        for (int a = targetIndex; a < secondBlockList.Count; a++)
        {
            secondBlockList[a].SetMoveLeft(secondMany);
        }
    }
    //시간초 까지 당김
    public void PushLeft_To(bool isPlayer, int turnAfter, bool isFromBack = false)
    {

        int targetIndex = GetTargetIndex(isPlayer, turnAfter, isFromBack);
        int addSecond = 0;
        bool isTargetIndexCorrected = false;

        //너무 뒤  참조
        if (targetIndex >= secondBlockList.Count || targetIndex == -1)
        {
            // Out-of-range targets clamp to the last block.
            targetIndex = secondBlockList.Count - 1;
            isTargetIndexCorrected = true;
        }


        for (int a = 0; a < secondBlockList_Selected.Count; a++)
        {
            // Move distance is the gap to the block's new slot plus the selection size; block 10
            // going to slot 4 with 2 selected moves 8.
            addSecond = Mathf.Abs(secondBlockList_Selected[a].index - (targetIndex + a)) + secondBlockList_Selected.Count;
            secondBlockList_Selected[a].SetMoveLeft(addSecond);

            secondBlockList.Remove(secondBlockList_Selected[a]);
            // Count is read after the Remove, so with 20 blocks the slot is capped at 18.
            secondBlockList.Insert(Mathf.Min(secondBlockList.Count -1, targetIndex + a), secondBlockList_Selected[a]);
        }
        
        // Indices and colors are refreshed before each selected block syncs its position index.
        BlockSync();
        //블럭
        for (int a = 0; a < secondBlockList_Selected.Count; a++)
        {
            secondBlockList_Selected[a].PosIndexSync();
        }

    }

    public void PushRight_To(bool isPlayer, int turnAfter, bool isFromBack = false)
    {
        int targetIndex = GetTargetIndex(isPlayer, turnAfter, isFromBack);
        int addSecond = 0;

        //너무 뒤  참조
        if (targetIndex >= secondBlockList.Count || targetIndex == -1)
        {
            // Out-of-range targets place the selection at the end of the list.
            targetIndex = secondBlockList.Count;
        }

        for (int a = 0; a < secondBlockList_Selected.Count; a++)
        {
            // Distance is only the gap to the target slot; block 3 moving to slot 10 as the first
            // selected moves 7.
            addSecond = Mathf.Abs(secondBlockList_Selected[a].index - (targetIndex + a));
            secondBlockList_Selected[a].SetMoveRight(addSecond);

            secondBlockList.Remove(secondBlockList_Selected[a]);
            // Every selected block is inserted at targetIndex-1, so each new one lands before the
            // previous; with targetIndex 0 they are inserted at the list start.
            secondBlockList.Insert(Mathf.Max(0, targetIndex - 1), secondBlockList_Selected[a]);
        }
        BlockSync();
    }

    //--------------------------------
    public void PushRight_ToIndex(int index)
    {
        // Same as PushRight_To, but the target is the index-th visible block.
        int targetIndex = GetTargetIndex_Index(index);
        int addSecond = 0;

        for (int a = 0; a < secondBlockList_Selected.Count; a++)
        {
            addSecond = Mathf.Abs(secondBlockList_Selected[a].index - (targetIndex + a));
            secondBlockList_Selected[a].SetMoveRight(addSecond);

            secondBlockList.Remove(secondBlockList_Selected[a]);
            secondBlockList.Insert(Mathf.Max(0, targetIndex - 1), secondBlockList_Selected[a]);
        }
        BlockSync();
    }
    //---------------------------------

    public void PushUp_Just1()
    {
        for (int a = 0; a < secondBlockList_Selected.Count; a++)
        {
            secondBlockList_Selected[a].SetMoveUp(1);
        }
    }

    public void Anim_Destroy()
    {
        for (int a = 0; a < secondBlockList_Selected.Count; a++)
        {
            // Destroyed blocks move to the end of the list, so BlockSync recolors them from the
            // entries at their new positions.
            secondBlockList_Selected[a].anim.SetTrigger("destroy");
            secondBlockList.Remove(secondBlockList_Selected[a]);
            secondBlockList.Add(secondBlockList_Selected[a]);
        }
        BlockSync();
    }

    public void Anim_DestroyDone()
    {
        for (int a = 0; a < secondBlockList_Selected.Count; a++)
        {
            secondBlockList_Selected[a].anim.SetTrigger("destroyDone");
        }
    }
    public void Anim_Make()
    {
        for (int a = 0; a < secondBlockList_Selected.Count; a++)
        {
            secondBlockList_Selected[a].anim.SetTrigger("generate");
        }
        BlockSync();
    }

    public void Anim_Use()
    {
        for (int a = 0; a < secondBlockList_Selected.Count; a++)
        {
            secondBlockList_Selected[a].anim.SetTrigger("use");
        }
    }

    public void PushDown_Just1()
    {
        for (int a = 0; a < secondBlockList_Selected.Count; a++)
        {
            secondBlockList_Selected[a].SetMoveDown(1);
        }
    }




    public void AddTime(bool isPlayer, int secondAfter, int secondMany, bool isBaseTurn = false)
    {
        // secondAfter -1 appends secondMany entries, the last being a marker when isBaseTurn; one
        // entry is added even for secondMany 0. This path skips BlockSync, which lets MarkerWork
        // call it from inside BlockSync.
        if(secondAfter == -1)
        {
            for(int a = 0; a < secondMany -1; a++)
            {
                timeInfoList.Add(new TimeInfo(isPlayer, false));
            }

            if(isBaseTurn == true)
            {
                timeInfoList.Add(new TimeInfo(isPlayer, true));
            }
            else
            {
                timeInfoList.Add(new TimeInfo(isPlayer, false));
            }
            return;
        }

        // Inserting the final entry first and then the rest in front of it at the same index
        // leaves the marker last: secondMany 3 at 5 fills 5 to 7, with the marker at 7.
        if (isBaseTurn == true)
        {
            timeInfoList.Insert(secondAfter, new TimeInfo(isPlayer, true));
        }
        else
        {
            timeInfoList.Insert(secondAfter, new TimeInfo(isPlayer, false));
        }

        for (int a = 0; a < secondMany -1; a++)
        {
            timeInfoList.Insert(secondAfter, new TimeInfo(isPlayer, false));
        }
        
        BlockSync();
    }

    public void AddTime_Turn(int targetIndex ,bool isPlayer, int secondMany)
    {
        int itself = secondMany;
        // Inserts secondMany plain entries before targetIndex; -1 only logs and returns.
        if (targetIndex == -1)
        {
            Debug.Log(GameSceneManager.instance.player.ai.pastTime);
            
            Debug.Log("targetIndex is -1");
            return;
        }

        //실제로 추가
        for(int a = 0; a < secondMany; a ++)
        {
            itself--;
           
            timeInfoList.Insert(targetIndex, new TimeInfo(isPlayer, false));
        }
        BlockSync();
    }

    public void RemoveTime_Turn(bool isPlayer, int turnAfter, int secondMany, bool isFromBack)
    {
        int targetIndex = GetTargetIndex(isPlayer, turnAfter, isFromBack );
        int itself = secondMany;

        // With no match, markers are expanded to extend the timeline, then the call is retried.
        if(targetIndex == -1)
        {
            ManualMarkerWork();
            RemoveTime_Turn(isPlayer, turnAfter, secondMany, isFromBack);
            return;
        }

        for (int a = 0; a < secondMany; a++)
        {
            if (timeInfoList[targetIndex].isPlayer == isPlayer)
            {
                // The marker's next turn is appended before the marker is removed, so removing a
                // turn's last second keeps its follow-up.
                if (timeInfoList[targetIndex].isMarker == true)
                {
                    MarkerWork(targetIndex);
                }
                itself--;
                timeInfoList.RemoveAt(targetIndex);
            }
            else
            {
                // Reaching an other-side entry ends this run. The remainder, held in itself, goes
                // to a fresh lookup, which from the back finds the turn's new last second.
                RemoveTime_Turn(isPlayer, turnAfter, itself, isFromBack);
                break;
            }
        }
        BlockSync();
    }

    public void RemoveTime(int secondAfter, int secondMany)
    {
        // Removes secondMany consecutive entries at secondAfter, without BlockSync.
        for (int a = 0; a < secondMany; a++)
        {
            timeInfoList.RemoveAt(secondAfter);
        }
    }

    public int GetTime(bool isPlayer , int turnAfter = 0)
    {
        // Counts the side's unused seconds at the head of the unused run and stops at the first
        // other-side entry: for used, P, P, E it returns 2 for the player and 0 for the enemy.
        // Only turnAfter 0 counts; other values return 0.
        int secondCount = 0;
        bool isPlayerAppeared = false;

        for(int a = 0; a < timeInfoList.Count; a++)
        {
            if(timeInfoList[a].isUsed == true)
            {
                continue;
            }

            if (timeInfoList[a].isPlayer == isPlayer)
            {
                isPlayerAppeared = true;
                if (turnAfter == 0)
                {
                    secondCount++;
                }
            }
            else
            {
                break;
            }
        }
        
        return secondCount;
    }

    public void BlockSync()
    {
        // Runs after changes to timeInfoList: colors blocks index for index and expands markers
        // inside the block row. MarkerWork appends past the end, so positions already visited do
        // not shift.
        SetIndex();

        for (int a = 0; a < secondBlockList.Count; a++)
        {
            SetColor(a, timeInfoList[a].isPlayer);

            if(timeInfoList[a].isMarker == true)
            {
                MarkerWork(a);
            }
        }
    }

    public void SetColor(int index, bool isPlayer)
    {
        secondBlockList[index].isPlayer = isPlayer;
        secondBlockList[index].ColorSync();
    }

    public void SetIndex()
    {
        for (int a = 0; a < secondBlockList.Count; a++)
        {
            secondBlockList[a].index = a;
        }
    }

    public void SetPosIndex()
    {
        for (int a = 0; a < secondBlockList.Count; a++)
        {
            secondBlockList[a].posIndex = a;
        }
    }
    //----------------------------

    public void MarkerWork(int index)
    {
        // Clearing the flag first keeps the marker from expanding again; the owner's next
        // map-length turn, ending in a new marker, is then appended. The layouts end with one
        // marker turn per side, so expanding them in list order keeps turns alternating.
        timeInfoList[index].isMarker = false;
        AddTime(timeInfoList[index].isPlayer, -1, MapManager.instance.GetMapTime(timeInfoList[index].isPlayer), true);
    }

    //--------------------------------
    public void SecondFlow_BeforeWork()
    {
        //업무 이전 타임라인 업무
        HideFirst();

        // One second passes: the first visible block and the first unused entry were just marked,
        // and every helper counts down.
        for(int a = 0; a < secondBlockHelperList.Count; a++)
        {
            secondBlockHelperList[a].timeLeft --;
        }
    }

    public void SecondFlow_AfterWork()
    {
        
    }

    public void HideFirst()
    {
        for (int a = 0; a < secondBlockList.Count; a++)
        {
            // Only the first visible block is hidden; its animator plays use after any pending
            // useDone is cleared.
            if(secondBlockList[a].isVisible == true)
            { 
                secondBlockList[a].isVisible = false;
                secondBlockList[a].anim.SetTrigger("mouseCancel");
                secondBlockList[a].anim.ResetTrigger("useDone");
                secondBlockList[a].anim.SetTrigger("use");
                break;
            }
        }
        for (int a = 0; a < timeInfoList.Count; a++)
        {
            if(timeInfoList[a].isUsed == false)
            {
                timeInfoList[a].isUsed = true;
                break;
            }
        }
    }

    public void RemoveUsedTimeInfo()
    {
        // Backward iteration keeps RemoveAt from skipping the entry after a removed one.
        for(int a = timeInfoList.Count -1; a > -1; a--)
        {
            if(timeInfoList[a].isUsed == true)
            {
                timeInfoList.RemoveAt(a);
            }
        }
    }

    public void PushUsedToLast()
    {
        // Needs a hidden block; ShowAll calls this once per hidden block, so one always exists
        // there.
        int targetIndex = -1;
        for(int a = 0; a < secondBlockList.Count; a++)
        {
            if(secondBlockList[a].isVisible == false)
            {
                targetIndex = a;
                break;
            }
        }
        secondBlockList[targetIndex].transform.SetAsLastSibling();
        // The recycled block is placed one width right of the current last block, so it slides in
        // with the row.
        secondBlockList[targetIndex].rect.anchoredPosition3D = secondBlockList[secondBlockList.Count-1].rect.anchoredPosition3D + Vector3.right * pieceWidth;
        secondBlockList[targetIndex].isVisible = true;
        secondBlockList[targetIndex].anim.SetTrigger("useDone");
        // Adding at the end before RemoveAt works because the earlier occurrence still sits at
        // targetIndex.
        secondBlockList.Add(secondBlockList[targetIndex]);
        secondBlockList.RemoveAt(targetIndex);
    }

    public void ResetSecondBlocks()
    {
        // Same layout as Setting, without updating targetVec3.
        for (int a = 0; a < secondBlockList.Count; a++)
        {
            pieceSizeVec2.x = pieceWidth;
            pieceSizeVec2.y = pieceHeight;
            secondBlockList[a].rect.sizeDelta = pieceSizeVec2;

            posVec3.x = -(secondBlockList.Count / 2) * pieceWidth + a * pieceWidth + 0.5f * pieceWidth;
            secondBlockList[a].rect.anchoredPosition3D = posVec3 + standardVec3;
        }
    }

    public void ShowAll()
    {
        // Compacts used seconds: with 2 hidden blocks, both are recycled to the end and the 2 used
        // entries are dropped. The remaining entries are reset to unused, and blocks and helpers
        // slide left by 2.
        for (int a = 0; a < secondBlockList.Count; a++)
        {
            secondBlockList[a].PosCorrection();
        }

        int invisibleBlockCount = 0;
        for (int a = 0; a < secondBlockList.Count; a++)
        {
            if (secondBlockList[a].isVisible == false)
            {
                invisibleBlockCount++;
            }
        }

        for (int a = 0; a < invisibleBlockCount; a++)
        {
            PushUsedToLast();
        }

        RemoveUsedTimeInfo();
        for (int a = 0; a < timeInfoList.Count; a++)
        {
            timeInfoList[a].isUsed = false;
        }
        // Recolors against the trimmed entry list before any slide.
        BlockSync();

        if(invisibleBlockCount == 0)
        {
            return;
        }

        for (int a = 0; a < secondBlockList.Count; a++)
        {
            secondBlockList[a].SetMoveLeft(invisibleBlockCount);
        }

        for(int a = 0; a < secondBlockHelperList.Count; a++)
        {
            secondBlockHelperList[a].SetMoveLeft(invisibleBlockCount);
        }

        // Position indices are reset to list order after the slide.
        SetPosIndex();
    }

    /// <summary>
    /// One second of the timeline: its owner side, whether it ends a base turn and triggers the
    /// next, and whether it was consumed but not yet removed.
    /// </summary>
    [System.Serializable]
    public class TimeInfo
    {
        public bool isPlayer;
        public bool isMarker;
        public bool isUsed;

        public TimeInfo(bool _isPlayer , bool _isMarker)
        {
            isPlayer = _isPlayer;
            isMarker = _isMarker;
            isUsed = false;
        }
    }


    public void GetNewList()
    {
        secondBlockList.Clear();
        // Blocks are the SecondBlock children of secondBlockFolder in hierarchy order; an empty
        // folder is filled with 20 blocks from the prefab.
        secondBlockArray = secondBlockFolder.GetComponentsInChildren<SecondBlock>();

        if (secondBlockArray.Length == 0)
        {
            for (int a = 0; a < 20; a++)
            {
                secondBlockIns = Instantiate(Resources.Load("Prefabs/SecondBlock") as GameObject);
                secondBlockIns.transform.SetParent(secondBlockFolder.transform);
            }
            secondBlockArray = secondBlockFolder.GetComponentsInChildren<SecondBlock>();
        }


        for (int a = 0; a < secondBlockArray.Length; a++)
        {
            secondBlockList.Add(secondBlockArray[a]);
            secondBlockArray[a].index = a;
            secondBlockArray[a].posIndex = a;
        }

    }

    public void Save()
    {
        // Only side and marker are copied, so isUsed restarts as false on save and on load.
        timeInfoList_Saved.Clear();
        for (int a = 0; a < timeInfoList.Count; a++)
        {
            timeInfoList_Saved.Add(new TimeInfo(timeInfoList[a].isPlayer, timeInfoList[a].isMarker));
        }
    }

    public void Load()
    {
        // Load does not call BlockSync, so blocks show the restored entries only after the next
        // sync.
        timeInfoList.Clear();
        for (int a = 0; a < timeInfoList_Saved.Count; a++)
        {
            timeInfoList.Add(new TimeInfo(timeInfoList_Saved[a].isPlayer, timeInfoList_Saved[a].isMarker));
        }
    }

    public void MouseOver(bool isOver, int many)
    {
        // Every block is reset first. When hovering, the first many blocks in list order are
        // highlighted, hidden ones included, so many must not exceed the block count.
        for (int a = 0; a < secondBlockList.Count; a++)
        {
            secondBlockList[a].anim.ResetTrigger("mouseUp");
            secondBlockList[a].anim.SetTrigger("mouseCancel");
        }

        if (isOver == false)
        {
            return;
        }

        for(int a = 0; a < many; a++)
        {
            if (isOver == true)
            {
                secondBlockList[a].anim.ResetTrigger("mouseCancel");
                secondBlockList[a].anim.SetTrigger("mouseUp");
            }
        }

    }

    public int GetHelperMany(int _time)
    {
        // Counts helpers waiting at exactly _time seconds.
        int count = 0;
        for(int a = 0; a < secondBlockHelperList.Count; a++)
        {
            if (secondBlockHelperList[a].timeLeft == _time)
            {
                count++;
            }
        }

        return count;
    }

    //소환,사용 시간 이미지 생성
    public void SetImage(Card _card, int index, SecondBlockHelper.HelperType helperType)
    {
        // Position is the card's cast time when index is -1, otherwise index.
        int position = -1;
        if (index == -1)
        {
            position = _card.castTime;
        }
        else
        {
            position = index;
        }


        //메아리 사용시 사용 예정인 시간 바로 전 부터 생성(거꾸로 인식함)
        //이미 사용된 시간에 생성 예약하지 못함(사용된 시간은 타임라인에서 제거된 상태로 존재)
        if (_card.CheckTag(CardTag.Echo) == true || timeInfoList[0].isUsed == true)
        {
            // Each leading used entry shifts the position by one; with 2 used seconds, a cast time
            // of 3 becomes 5.
            for (int a = 0; a < timeInfoList.Count; a++)
            {
                if (timeInfoList[a].isUsed == true)
                {
                    position++;
                    continue;
                }
                break;
            }
        }


        helperIns = Instantiate(Resources.Load("Prefabs/SecondBlockHelper") as GameObject);
        secondBlockHelper = helperIns.GetComponent<SecondBlockHelper>();
        
        secondBlockHelper.helperType = helperType;
        secondBlockHelper.Setting();

        secondBlockHelper.card = _card;

        // The countdown keeps the unshifted value, while the drawn position uses the shifted one.
        if(index == -1)
        {
            secondBlockHelper.timeLeft = _card.castTime;
        }
        else
        {
            secondBlockHelper.timeLeft = index;
        }
        
        secondBlockHelper.Sync();

        helperIns.transform.SetParent(helperFolder.transform);
        helperPos.y = 50;
        if(index == -1)
        {
            // Position 1 lines up with block 0: with 20 blocks of width 50, position 3 gives -500
            // + 100 + 25 = -375, the x of block 2.
            helperPos.x = -(secondBlockList.Count / 2) * pieceWidth + (position - 1) * pieceWidth + 0.5f *pieceWidth;
        }
        else
        {
            helperPos.x = -(secondBlockList.Count / 2) * pieceWidth + (position - 1) * pieceWidth + 0.5f * pieceWidth;
        }

        //통 첫번째 인지 확인
        switch (GetHelperMany(position))
        {
            // Helpers already at this position pick the stacking animation: none gives first, one
            // second, two third, and a fourth or later gets no trigger.
            case 0:
                secondBlockHelper.anim.SetTrigger("first");
                break;
            case 1:
                secondBlockHelper.anim.SetTrigger("second");
                break;
            case 2:
                secondBlockHelper.anim.SetTrigger("third");
                break;
            default:
                break;
                
        }

        secondBlockHelperList.Add(secondBlockHelper);

        helperIns.GetComponent<RectTransform>().anchoredPosition3D = helperPos;
        helperIns.transform.localScale = Vector3.one;

        // Only player-owned cards draw a line from their slot's first card to the helper.
        if (_card.owner.isPlayer == true)
        {
            EffectManager.instance.BezierEffect(GameSceneManager.instance.slotList[_card.slotIndex].cardInfoList[0].gameObject, helperIns, EffectNameEnum.Effect_33_CardUseLineEffect);
        }
    }

}
