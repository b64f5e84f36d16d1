/*
 * Runs automated balance tests and writes the results to CSV files on the desktop. DeckTest deals
 * random decks to both sides and restarts the battle; its next call first runs ToExcel, which
 * scores the finished battle into testResultList and appends rows to Test.csv. FromExcel later
 * adds Test.csv into dataResultList, which Start builds with one entry per sheet row, and then
 * Sorting ranks it. Show, ToExcel_Tested and ToExcel_DeepTested read those results, so FromExcel
 * must run before them. EnemyTest cycles through enemies and aggression levels and writes one
 * EnemyResult row per battle to EnemyTest.csv.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;


public class Tester : MonoBehaviour
{
    [Header("Deep Analysis =============================================")]
    //상세분석 기준
    public float minWinRatio;
    public float maxWinRatio;


    [Header("Deep Analysis =============================================")]
    //카드카드 상세보기
    public int showIndex;
    public TestResult showResult;
    public int ranking;

    public Preset preset;
    public CardData cardData;
    public List<SlotData> slotDataList;


    [Header("Variables ===============================================")]
    //기본 변수
    public bool isTestingMode;
    public bool isEnemyTestNow;
    public int nowIndex; //덱 테스트 진행에 쓰임
    public int nowAggroIndex; //적성향 테스트에 쓰임


    [Header("For Deck Test ===============================================")]
    //덱 테스트
    int randIndex;
    public Preset preset_Player;
    public Preset preset_Enemy;
    public List<CardData> cardDataList_Player;
    public List<CardData> cardDataList_Enemy;
    public List<SlotData> slotDataList_Player;
    public List<SlotData> slotDataList_Enemy;
    public List<TestResult> testResultList; //테스트결과 저장

    public int targetIndex;
    public int useMany;
    public TestResult result;
    public Character winner;
    public Character loser;

    public List<CardType> AList;
    public List<CardType> DList;


    //기록, 분류 및 계산
    public char[] splitCharArray;
    public List<TestResult> dataResultList;
    public List<TestResult> deepResultList; //유사한 카드 리스트 작성
    public List<int> deepDoneList;
    public List<TestResult> deepResultList_Help;
    public List<int> sortedList; //내림차순 정렬, 순서대로 카드인덱스 저장

    /// <summary>
    /// pointList keeps dataResultList order, while pointList_Sorted holds the same values in
    /// ascending order; Sorting maps one to the other by exact float equality.
    /// </summary>
    public List<float> pointList;
    public List<float> pointList_Sorted;
    public int point;

    public List<CalculateResult> calculateResultList;





    #region 적테스트

    //적 테스트 관련
    public EnemyResult enemyResult;
    public EnemyNameEnum enemyNameEnum;
    public GameObject enemyIns;
    public List<EnemyNameEnum> enemyNameList;
    public List<Map> testMapList;
    public int enemyNameListIndex;

    #endregion






    //-------------------- START



    void Start() //테스트 시작할 때, 원본 시트의 리스트 카운트만큼 테스트 리스트를 만들어준다.
    {
        if(!isTestingMode) return;
        for(int i = 0; i < CardManager.instance.cardSheet_Original.dataArray.Length; i++)
        {
            // Entry i gets card index i, so list positions match sheet rows. Show, ToExcel_Tested,
            // ToExcel_DeepTested and Sorting_Deep depend on this when they index by card index.
            dataResultList.Add(new TestResult(i));
        }

    }

    void Update()
    {

    }


    //선택한 카드의 결과와 순위를 보여준다
    public void Show()
    {
        showResult = dataResultList[showIndex];
        // Needs Sorting to have run. Ranking counts down from the top of the ascending list: with
        // 100 cards, the highest point sits at position 99 and gives ranking 1, and the lowest
        // sits at 0 and gives 100.
        ranking = CardManager.instance.cardSheet_Original.dataArray.Length - pointList_Sorted.FindIndex(a => a == pointList[showIndex]);
    }


    //강제로 카드를 뽑는다
    public void CardTest()
    {
        //새로운 테스트 시작을 위해서 이전 카드를 싹 삭제하고 초기화한다.
        TimeManager.instance.nowFlow.ResetTask();
        // With the reset above, this clears conditions, rebuilds slots and time, and has both
        // characters reload their current presets. Unlike DeckTest, it records no results.
        ConditionManager.instance.Clear();
        GameSceneManager.instance.SlotSync();
        TimeManager.instance.Setting();
        GameSceneManager.instance.player.Setting();
        GameSceneManager.instance.enemy.Setting();
        GameSceneManager.instance.GiveTurn(true);
    }

    public void CardSetting(int index, int slotIndex)
    {
        // Each call creates a new CardData and appends it to preset.cardDataList, so repeated
        // calls add cards instead of replacing them. The target slot's type is overwritten with
        // the card's type.
        cardData = new CardData();
        cardData.cardIndex = index;
        cardData.slotIndex = slotIndex;
        cardData.cardType = CardManager.instance.GetCardType(CardPackType.Original, index);
        cardData.cardPackType = CardPackType.Original;
        preset.cardDataList.Add(cardData);
        slotDataList[slotIndex].cardType = cardData.cardType;
        preset.slotDataList = slotDataList;
    }

    //데이터를 만들 때 덱 테스트 방식으로 테스트
    public void DeckTest()
    {
        TimeManager.instance.nowFlow.ResetTask();
        // Scores the battle that just ended before this deck's entries are added to
        // testResultList, so the earlier deck's entries are the ones written out.
        ToExcel();

        CardManager.instance.Setting(); //다시 카드매니저 세팅을 불러온다

        ConditionManager.instance.Clear();
        preset_Player = GameSceneManager.instance.player.preset;
        preset_Enemy = GameSceneManager.instance.enemy.preset;
        for (int i = 0; i < GameSceneManager.instance.slotList.Count; i++) //이전 덱으로 세팅한 카드는 지움.
        {
            GameSceneManager.instance.slotList[i].DestroyCard_Basic();
        }
        for (int i = 0; i < GameSceneManager.instance.slotList_Enemy.Count; i++)
        {
            GameSceneManager.instance.slotList_Enemy[i].DestroyCard_Basic();
        }
        GameSceneManager.instance.SlotSync(); //지운 슬롯을 다시 채움
        TimeManager.instance.Setting();

        //새로 할당하는 부분
        for (int i = 0; i < slotDataList_Player.Count; i++)
        {
            if (i < 3) //공격
            {
                slotDataList_Player[i].cardType = AList[UnityEngine.Random.Range(0, AList.Count)];
            }
            else //방어
            {
                slotDataList_Player[i].cardType = DList[UnityEngine.Random.Range(0, DList.Count)];
            }
        }
		for(int i=0;i<slotDataList_Enemy.Count;i++ )
		{
			if(i<3)
			{
				slotDataList_Enemy[i].cardType = AList[UnityEngine.Random.Range(0,AList.Count)];
			}
			else
			{
				slotDataList_Enemy[i].cardType = DList[UnityEngine.Random.Range(0,DList.Count)];
			}

		}
        for (int i = 0; i < cardDataList_Player.Count; i++)
        {
            // Card i goes to slot i % 5 and is drawn from that slot's type, so with ten cards,
            // cards 0 and 5 share slot 0. The same index can be dealt more than once, and each
            // deal adds another TestResult.
            randIndex = CardManager.instance.GetRandomTargetCardIndex(CardPackType.Original, slotDataList_Player[i % 5].cardType, UnityEngine.Random.Range(0, 4), true, false);
            testResultList.Add(new TestResult(randIndex));     //테스트 리스트를 만들 인덱스
            cardDataList_Player[i].cardIndex = randIndex;
            cardDataList_Player[i].slotIndex = i % 5;
            cardDataList_Player[i].cardType = CardManager.instance.GetCardType(CardPackType.Original, randIndex);
            cardDataList_Player[i].cardPackType = CardPackType.Original;
        }
        for (int i = 0; i < cardDataList_Enemy.Count; i++)
        {
            randIndex = CardManager.instance.GetRandomTargetCardIndex(CardPackType.Original, slotDataList_Enemy[i % 5].cardType, UnityEngine.Random.Range(0, 4), true, false);
            testResultList.Add(new TestResult(randIndex));     //테스트 리스트를 만들 인덱스
            cardDataList_Enemy[i].cardIndex = randIndex;
            cardDataList_Enemy[i].slotIndex = i % 5;
            cardDataList_Enemy[i].cardType = CardManager.instance.GetCardType(CardPackType.Original, randIndex);
            cardDataList_Enemy[i].cardPackType = CardPackType.Original;
        }
        // Assigning the lists shares them with the presets instead of copying them, so the presets
        // see the changes each later DeckTest makes to these lists.
        preset_Player.cardDataList = cardDataList_Player;
        preset_Enemy.cardDataList = cardDataList_Enemy;

        preset_Player.slotDataList = slotDataList_Player;
        preset_Enemy.slotDataList = slotDataList_Enemy;

        GameSceneManager.instance.player.Setting(); //프리셋 카드리스트를 캐릭터 카드리스트로 추가
        GameSceneManager.instance.enemy.Setting();
        GameSceneManager.instance.GiveTurn(true);

    }


    public void ToExcel()
    {
        // When both sides are still at full health, nothing is scored, written or removed, and
        // testResultList keeps its entries.
        if (GameSceneManager.instance.player.health == GameSceneManager.instance.player.healthMax && GameSceneManager.instance.enemy.health == GameSceneManager.instance.enemy.healthMax) return;
        // The player wins only with health above zero; a player at exactly zero counts as the
        // loser.
        if(GameSceneManager.instance.player.health > 0) //승자 삭제자 구별
        {
            winner = GameSceneManager.instance.player;
            loser = GameSceneManager.instance.enemy;
        }
        else
        {
            winner = GameSceneManager.instance.enemy;
            loser = GameSceneManager.instance.player;
        }


        //승자
        for (int i = 0; i < winner.cardList_PlayerPassive.Count; i++)
        {
            // A nonzero originIndex credits the result to that origin card instead of the card's
            // own index, so cards made from another card count toward it.
            if (winner.cardList_PlayerPassive[i].originIndex == 0) targetIndex = winner.cardList_PlayerPassive[i].cardIndex;
            else targetIndex = winner.cardList_PlayerPassive[i].originIndex;
            
            if(!testResultList.Exists(a => a.cardIndex == targetIndex)) Debug.Log("TargetIndex : " + targetIndex);
            else
            {
                // Find returns the first entry with this index, so when one index was dealt
                // several times, all of its stats go onto the first entry.
                result = testResultList.Find(a => a.cardIndex == targetIndex);

                // Uses are the card's base cast count minus the castMany_Pure left on it. Base 3
                // with 1 left gives 2, which adds 2 to useMany and 1 to count. With 3 left the
                // result is 0, and deck gains 1 instead.
                useMany = (CardManager.instance.GetCastMany(CardPackType.Original, targetIndex) - (winner.cardList_PlayerPassive[i].castMany_Pure));

                // Passive cards tagged Virus are scored against the side that holds them: the
                // winner's Virus card records a loss, and the loser's loop does the reverse.
                if(winner.cardList_PlayerPassive[i].CheckTag(CardTag.Virus)) //기생체 카드라면
                {
                    result.useMany_Lose += useMany;
                    if (useMany >= 1) result.count_Lose += 1;
                    else result.deck_Lose += 1;
                }
                else
                {
                    result.useMany_Win += useMany;
                    if (useMany >= 1) result.count_Win += 1;
                    else result.deck_Win += 1;
                }

               
            }
        }

        // Cards still in each slot and cards in cardList_AllUsed both count as wins, using the
        // same use rule as the passives but with no Virus exception.
        for (int i = 0; i < winner.cardListList_Slot.Count; i++)
        {
            for (int j = 0; j < winner.cardListList_Slot[i].cardList.Count; j++)
            {
                if (winner.cardListList_Slot[i].cardList[j].originIndex == 0) targetIndex = winner.cardListList_Slot[i].cardList[j].cardIndex;
                else targetIndex = winner.cardListList_Slot[i].cardList[j].originIndex;

                if (!testResultList.Exists(a => a.cardIndex == targetIndex)) Debug.Log("TargetIndex : " + targetIndex);
                else
                {
                    result = testResultList.Find(a => a.cardIndex == targetIndex);
                	
                    useMany = (CardManager.instance.GetCastMany(CardPackType.Original, targetIndex) - (winner.cardListList_Slot[i].cardList[j].castMany_Pure));

                    result.useMany_Win += useMany;
                        if (useMany >= 1) result.count_Win += 1;
                        else result.deck_Win += 1;
                }
            }



            for (int k = 0; k < winner.cardListList_Slot[i].cardList_AllUsed.Count; k++)
            {
                if (winner.cardListList_Slot[i].cardList_AllUsed[k].originIndex == 0) targetIndex = winner.cardListList_Slot[i].cardList_AllUsed[k].cardIndex;
                else targetIndex = winner.cardListList_Slot[i].cardList_AllUsed[k].originIndex;

                if (!testResultList.Exists(a => a.cardIndex == targetIndex)) Debug.Log("TargetIndex : " + targetIndex);
                else
                {
                    result = testResultList.Find(a => a.cardIndex == targetIndex);

                    useMany = (CardManager.instance.GetCastMany(CardPackType.Original, targetIndex) - (winner.cardListList_Slot[i].cardList_AllUsed[k].castMany_Pure));

                    result.useMany_Win += useMany;
                    if (useMany >= 1) result.count_Win += 1;
                        else result.deck_Win += 1;
                }
            }
        }

        //패배자
        for (int i = 0; i < loser.cardList_PlayerPassive.Count; i++)
        {
            if (loser.cardList_PlayerPassive[i].originIndex == 0) targetIndex = loser.cardList_PlayerPassive[i].cardIndex;
            else targetIndex = loser.cardList_PlayerPassive[i].originIndex;
            
            if(!testResultList.Exists(a => a.cardIndex == targetIndex)) Debug.Log("TargetIndex : " + targetIndex);
            else
            {
                result = testResultList.Find(a => a.cardIndex == targetIndex);

                useMany = (CardManager.instance.GetCastMany(CardPackType.Original, targetIndex) - (loser.cardList_PlayerPassive[i].castMany_Pure));

                if(loser.cardList_PlayerPassive[i].CheckTag(CardTag.Virus)) //기생체 카드라면
                {
                    result.useMany_Win += useMany;
                    if (useMany >= 1) result.count_Win += 1;
                    else result.deck_Win += 1;
                }
                else
                {
                    result.useMany_Lose += useMany;
                    if (useMany >= 1) result.count_Lose += 1;
                    else result.deck_Lose += 1;
                }
            }
        }

        for (int i = 0; i < loser.cardListList_Slot.Count; i++)
        {
            for (int j = 0; j < loser.cardListList_Slot[i].cardList.Count; j++)
            {
                if (loser.cardListList_Slot[i].cardList[j].originIndex == 0) targetIndex = loser.cardListList_Slot[i].cardList[j].cardIndex;
                else targetIndex = loser.cardListList_Slot[i].cardList[j].originIndex;

                if (!testResultList.Exists(a => a.cardIndex == targetIndex)) Debug.Log("TargetIndex : " + targetIndex);
                else
                {
                    result = testResultList.Find(a => a.cardIndex == targetIndex);

                    useMany = (CardManager.instance.GetCastMany(CardPackType.Original, targetIndex) - (loser.cardListList_Slot[i].cardList[j].castMany_Pure));

                    result.useMany_Lose += useMany;
                    if (useMany >= 1) result.count_Lose += 1;
                        else result.deck_Lose += 1;
                }
            }



            for (int k = 0; k < loser.cardListList_Slot[i].cardList_AllUsed.Count; k++)
            {
                if (loser.cardListList_Slot[i].cardList_AllUsed[k].originIndex == 0) targetIndex = loser.cardListList_Slot[i].cardList_AllUsed[k].cardIndex;
                else targetIndex = loser.cardListList_Slot[i].cardList_AllUsed[k].originIndex;

                if (!testResultList.Exists(a => a.cardIndex == targetIndex)) Debug.Log("TargetIndex : " + targetIndex);
                else
                {
                    result = testResultList.Find(a => a.cardIndex == targetIndex);

                    useMany = (CardManager.instance.GetCastMany(CardPackType.Original, targetIndex) - (loser.cardListList_Slot[i].cardList_AllUsed[k].castMany_Pure));

                    result.useMany_Lose += useMany;
                    if (useMany >= 1) result.count_Lose += 1;
                        else result.deck_Lose += 1;
                }
            }
        }


        string filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + @"/Test.csv"; //바탕화면에다가 기록한다.

        string line = string.Empty;

        // AppendText creates Test.csv when it is missing and otherwise adds to its end, so rows
        // from every scored battle collect in one file.
        StreamWriter file = File.AppendText(filePath);


        // Writes and removes exactly 30 entries from the front of testResultList, so the list
        // needs at least 30 entries; any entries beyond 30 stay for the next call.
        for(int i = 0; i < 30; i++) //강제로 값을 이어붙임
        {
            line =  testResultList[0].GetResult();
            file.WriteLine(line);
            testResultList.RemoveAt(0);
        }
        file.Close();
    }

    public void ToExcel_Tested()
    {
        string filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + @"/Analysis.csv"; //바탕화면에다가 기록한다.
        string result = string.Empty;

        if (File.Exists(filePath)) File.Delete(filePath); //덮어씌우는게 아니라, 한 번 날리고 한다.

        StreamWriter file = File.AppendText(filePath);

        // Writes one calculated row per entry in index order. The ratios and point are those left
        // by the last GetPoint call, or zero if Sorting has not run.
        for (int i = 0; i < dataResultList.Count; i++)
        {
            result =  dataResultList[i].GetResult_Calcutated();

            if(dataResultList[i].winRatio != 0 && dataResultList[i].manyRatio == 0)
            {

            }
            if (CardManager.instance.cardSheet_Original.dataArray[i].CONCEPTTYPE != ConceptType.Memory)
            {

            }

            file.WriteLine(result);
        }
        file.Close();
    }

    public void ToExcel_DeepTested()
    {
        string filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + @"/DeepAnalysis.csv"; //바탕화면에다가 기록한다.
        string result = string.Empty;

        if (File.Exists(filePath)) File.Delete(filePath); //덮어씌우는게 아니라, 한 번 날리고 한다.

        StreamWriter file = File.AppendText(filePath);



        

        for (int i = 0; i < dataResultList.Count; i++)
        {
            // deepDoneList marks cards already folded into a same-name group, so each name is
            // averaged once. The group is led by its first listed member with a nonzero win ratio.
            if(deepDoneList.Exists(a => a == dataResultList[i].cardIndex)) continue;
            if(dataResultList[i].winRatio == 0) continue;
            float winRatio = 0, manyRatio = 0, count = 0;
            List<int> dataResult_Overlaped = new List<int>();
            TestResult t = new TestResult(0);
            // Gathers every sheet row with this card's name and skips members whose win ratio is
            // zero. dataResultList[j] is read by sheet row, which relies on entry j holding card
            // j.
            for(int j = 0; j < CardManager.instance.cardSheet_Original.dataArray.Length; j++)
            {
                if(CardManager.instance.GetName(CardPackType.Original, j) == CardManager.instance.GetName(CardPackType.Original, Mathf.RoundToInt(dataResultList[i].cardIndex)))//이름이 동일한 카드라면
                {
                    if(dataResultList[j].winRatio == 0) continue;
                    //정리
                    winRatio += dataResultList[j].winRatio;
                    manyRatio += dataResultList[j].manyRatio;
                    count++;
                    dataResult_Overlaped.Add(j);
                    deepDoneList.Add(j);
                }
            }
            t.cardIndex = dataResultList[i].cardIndex;
            // Averages over the counted members: two same-name cards at 0.6 and 0.8 give 0.7. The
            // group row keeps the lead card's index, and its point stays 0 because GetPoint is not
            // called on it.
            t.winRatio = winRatio/count;
            t.manyRatio = manyRatio/count;

            // Flags groups whose average falls outside minWinRatio to maxWinRatio. Each member
            // gets the group average in winRatio_Avg and joins deepResultList_Help for the sorted
            // section. With maxWinRatio 0.65, the 0.7 group above is flagged.
            if(t.winRatio > maxWinRatio || t.winRatio < minWinRatio)
            {
                for(int j = 0; j < dataResult_Overlaped.Count; j++)
                {
                    dataResultList[dataResult_Overlaped[j]].winRatio_Avg = t.winRatio;
                    deepResultList_Help.Add(dataResultList[dataResult_Overlaped[j]]);
                }
            }
            
            deepResultList.Add(t);
        }

        for (int i = 0; i < deepResultList.Count; i++)
        {
            result =  deepResultList[i].GetResult_Calcutated();

            file.WriteLine(result);
        }
        // A fixed marker row separates the group averages from the flagged cards that follow.
        file.WriteLine("1111111111,111111111,1111111111,1111111111");
        Sorting_Deep();

        for (int i = 0; i < sortedList.Count; i++)
        {
            // sortedList holds card indexes from Sorting_Deep, and they are used here as
            // dataResultList positions.
            result =  dataResultList[sortedList[i]].GetResult_Calcutated();
            file.WriteLine(result);
        }
        file.Close();
    }

    public void FromExcel()
    {

        string filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + @"/Test.csv"; //바탕화면에다가 기록한다.

        StreamReader file = File.OpenText(filePath);

        string results = string.Empty;
        // Reads at most 100000 lines and stops earlier at end of file; the first line is skipped.
        for(int i = 0; i < 100000; i++)
        {
            if(file.EndOfStream) break;

            results = file.ReadLine();
            if(i != 0)
            {
                // The result field serves as a parse buffer. Column 0 picks the dataResultList
                // entry, and AddResult adds columns 1 to 6 to its totals. int.Parse needs
                // whole-number text, which GetResult writes for whole card indexes.
                result.stringArray = results.Split(splitCharArray, StringSplitOptions.RemoveEmptyEntries);
                result.cardIndex = int.Parse(result.stringArray[0]);
                dataResultList.Find(a => a.cardIndex == result.cardIndex).AddResult(result.stringArray);
            }

        }
        file.Close();
        Debug.Log("Done");
        // Sorting calls GetPoint on every entry, which fills winRatio and manyRatio. The per-type
        // averages below read those values, so Sorting must come first.
        Sorting();
        Debug.Log("Sort Done");

        float winRate;
        float manyRate;
        int many;
        for(int i = 0; i < calculateResultList.Count; i++)
        {
            winRate = 0;
            manyRate = 0;
            many = 0;
            for(int j = 0; j < dataResultList.Count; j++)
            {
                // A card counts toward a type when either its first or its second card type
                // matches, so one card can feed two CalculateResult entries. Cards with a zero win
                // or use ratio are left out.
                if(calculateResultList[i].type == CardManager.instance.GetCardType(CardPackType.Original,Mathf.RoundToInt(dataResultList[j].cardIndex)) || calculateResultList[i].type == CardManager.instance.GetCardType2(CardPackType.Original,Mathf.RoundToInt(dataResultList[j].cardIndex)) )
                {
                    if(dataResultList[j].winRatio == 0 || dataResultList[j].manyRatio == 0) continue;

                    many++;
                    winRate += dataResultList[j].winRatio;
                    manyRate += dataResultList[j].manyRatio;
                }
            }
            calculateResultList[i].many = many;
            // When no card qualifies, many is 0 and float division gives NaN averages.
            calculateResultList[i].winRate = winRate/many;
            calculateResultList[i].manyRate = manyRate/many;

        }
    }


    public void Sorting()
    {
        for(int i = 0; i < dataResultList.Count; i++)
        {
            pointList.Add(dataResultList[i].GetPoint());
            pointList_Sorted.Add(dataResultList[i].GetPoint());
        }

        pointList_Sorted.Sort();

        // Walking the ascending list from its end fills sortedList with dataResultList positions
        // from highest point to lowest. FindIndex matches by exact value and returns the first
        // hit; the index term that GetPoint adds separates entries whose win ratios are equal.
        for (int i = pointList_Sorted.Count - 1; i > -1; i--)
        {
            sortedList.Add(pointList.FindIndex(a => a == pointList_Sorted[i]));
        }
    }

    public void Sorting_Deep()
    {
        // These are the same lists Sorting filled, so after this Show reads the deep ranking
        // instead.
        pointList.Clear();
        pointList_Sorted.Clear();
        sortedList.Clear();


        for(int i = 0; i < deepResultList_Help.Count; i++)
        {
            // Adds i * 0.00001 for position i to split equal averages. Two members at 0.7 become
            // 0.70000 and 0.70001, and the later one is listed first.
            pointList.Add(deepResultList_Help[i].winRatio_Avg + (1f * i * 0.00001f));
            pointList_Sorted.Add(deepResultList_Help[i].winRatio_Avg + (1f* i * 0.00001f));
        }


        pointList_Sorted.Sort();

        for (int i = pointList_Sorted.Count - 1; i > -1; i--)
        {
            // Stores card indexes, not positions in deepResultList_Help, for ToExcel_DeepTested to
            // look up.
            sortedList.Add(Mathf.RoundToInt(deepResultList_Help[pointList.FindIndex(a => a == pointList_Sorted[i])].cardIndex));
        }
    }






    #region 적 테스트

    //적 테스트
    public void EnemyTest()
    {

        // The first call fills enemyNameList with enum values 0 through 270 and selects the entry
        // at enemyNameListIndex.
        if (enemyNameList.Count == 0)
        {
            //전체 넣기
            for (int i = 0; i < 271; i++) //1,2가 최초,튜토리얼, 이 후부터 전투
            {
                enemyNameList.Add((EnemyNameEnum)i);
            }
            enemyNameEnum = enemyNameList[enemyNameListIndex];
        }


        TimeManager.instance.pastTime = 0;
        SaveLoadManager.instance.unlockLevel = 13;
        SaveLoadManager.instance.StorySync();


        //적 테스트(1) - 어떤 적을 상대로도 프로그램이 튕기지 않는지 테스트
        { 
            TimeManager.instance.nowFlow.ResetTask();

            // The battle that just ended is written before nowAggroIndex advances, so
            // EnemyResult.GetResult reads the same index minus 1 that set that battle's
            // aggression.
            if (nowAggroIndex != 0 && enemyResult != null) ToExcel_Enemy();

            CardManager.instance.Setting(); //다시 카드매니저 세팅을 불러온다
            ConditionManager.instance.Clear();

            if (enemyIns != null) Destroy(enemyIns);
            // nowAggroIndex runs from 1 to 5 for one enemy. After 5, the next enemy is loaded with
            // the index reset to 0, so its first battle sets aggression from -1; the following
            // call sees 0 and writes no row for that battle.
            if(nowAggroIndex == 5)
            {
                enemyNameListIndex++;
                enemyNameEnum = enemyNameList[enemyNameListIndex];
                nowAggroIndex = 0;
            }
            else
            {
                nowAggroIndex++;
            }
            // Loads the enemy prefab from Resources/Enemys by its enum name, and its preset
            // becomes SaveLoadManager's preset.
            enemyIns = Instantiate(Resources.Load("Enemys/" + enemyNameEnum.ToString()) as GameObject);
            SaveLoadManager.instance.preset = enemyIns.GetComponent<Character>().preset;
            SaveLoadManager.instance.preset.MakeCardDataList();

            // The player's AI takes the tested aggression and the enemy's caseMany, and both sides
            // take the enemy preset's maxHP.
            GameSceneManager.instance.player.ai.aggression = (Aggression)(nowAggroIndex - 1);
            GameSceneManager.instance.player.ai.caseMany = enemyIns.GetComponent<Character>().ai.caseMany;
            GameSceneManager.instance.enemy.preset.maxHP = SaveLoadManager.instance.preset.maxHP;
            GameSceneManager.instance.player.healthMax = SaveLoadManager.instance.preset.maxHP;



            for (int i = 0; i < GameSceneManager.instance.slotList.Count; i++) //이전 덱으로 세팅한 카드는 지움.
            {
                GameSceneManager.instance.slotList[i].DestroyCard_Basic();
            }
            for (int i = 0; i < GameSceneManager.instance.slotList_Enemy.Count; i++)
            {
                GameSceneManager.instance.slotList_Enemy[i].DestroyCard_Basic();
            }
            GameSceneManager.instance.SlotSync(); //지운 슬롯을 다시 채움
            TimeManager.instance.Setting();
            GameSceneManager.instance.player.Setting(); //프리셋 카드리스트를 캐릭터 카드리스트로 추가
            GameSceneManager.instance.enemy.Setting();
            GameSceneManager.instance.GiveTurn(true);

            enemyResult = new EnemyResult();
            // index is the text after the first underscore in the enum name, so the name must
            // contain an underscore.
            enemyResult.index = enemyNameEnum.ToString().Split('_')[1];
        }
    }

    public void ToExcel_Enemy()
    {
        string filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + @"/EnemyTest.csv"; //바탕화면에다가 기록한다.
        string result = string.Empty;

        // Appends rather than deleting the file first as the analysis writers do, so rows from
        // every enemy battle collect in one file.
        StreamWriter file = File.AppendText(filePath);

        result = enemyResult.GetResult();

        file.WriteLine(result);

        file.Close();
        
    }
    #endregion



}
