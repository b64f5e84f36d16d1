/*
 * Drives the training-selection screen. A category picks a list of stage indices, Setting builds a
 * column of stage buttons from it, and StageButtonWork loads the chosen stage's prefab, texts,
 * enemy, player setup and sample-card image. Start chooses the localized sheet by language and
 * selects category 0. NextButtonWork advances to the next stage in the list when HideTipLocked has
 * set toNext; otherwise it starts a battle through the shared map node. nowIndex tracks the
 * selected stage only outside battle.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using EnumList;

public class TrainingEdit : MonoBehaviour
{
    public bool toNext = false;
    public float distance_Y;
    public GameObject stageButtonPrefab, stageButtonIns, stageListFolder;
    public Scrollbar scrollBar_stage;
    public GameObject tipLocked;
    public TextMeshProUGUI text_Title, text_Description;
    public int nowIndex;
    public TrainingNameEnum trainingEnum;
    public GameObject trainingIns;
    public Training nowTraining;
    public TrainingEdit_Stage nowStage;
    public List<TrainingEdit_Stage> stageList;

    public GameObject nextButton;

    public GameObject imageFolder, imageIns, cardFolder;
    public TrainingInfo trainingInfo;
    public List<CardInfo> cardInfoList;
    public List<Card> cardList;
    public GameObject cardInfoIns;
    public CardInfo cardInfo;
    public GameObject cardIns;
    public Card card;
    public Map_Node node;

    public TrainingSheet_Original trainingSheet;

    public List<int> indexList_Basic, indexList_Application, indexList_Tips, nowIndexList;

    public List<Toggle> toggleList;

    public List<TrainingSheet_Original> trainingSheetList; 

    void Start()
    {
        // The sheet list is indexed by the language enum value, so it needs one entry per
        // language.
        trainingSheet = trainingSheetList[(int)SaveLoadManager.instance.language];
        toggleList[0].isOn = true;
        CategoryToggleWork(0);
        StageButtonWork(0);
    }

    void Update()
    {
        
    }

    public void CategoryToggleWork(int index)
    {
        nextButton.SetActive(true);
        // Only the GameObjects are destroyed here; stageList itself is cleared later, in Setting.
        for (int a = stageList.Count -1; a > -1; a--)
        {
            Destroy(stageList[a].gameObject);
        }

        switch (index)
        {
            case 0:
                nowIndexList = indexList_Basic;
                break;
            case 1:
                nowIndexList = indexList_Application;
                break;
            case 2:
                nowIndexList = indexList_Tips;

                // Each tip index goes to SetTraining before Setting reads trainingList, so this
                // rebuild already sees the result.
                for (int a = 0; a < indexList_Tips.Count; a++)
                {
                    SaveLoadManager.instance.SetTraining(indexList_Tips[a]);
                }

                nextButton.SetActive(false);
                break;
            // An unknown index keeps the previous nowIndexList, which is then rebuilt.
            default:
                break;
        }

        Setting();
        // Needs a non-empty list; the first stage of the category is selected.
        StageButtonWork(nowIndexList[0]);
    }

    public void Setting()
    {
        stageList.Clear();
        // Content height is count times spacing plus 100; for example, 5 stages at distance_Y 80
        // give 500.
        stageListFolder.GetComponent<RectTransform>().sizeDelta = new Vector2(0, nowIndexList.Count * distance_Y + 100);
        for (int a = 0; a < nowIndexList.Count; a++)
        {
            stageButtonIns = Instantiate(stageButtonPrefab);
            stageButtonIns.transform.SetParent(stageListFolder.transform);
            // Button a sits a times distance_Y below the top, so the buttons stack downward.
            stageButtonIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.down * distance_Y * a;
            stageButtonIns.transform.localScale = Vector3.one;
            nowStage = stageButtonIns.GetComponent<TrainingEdit_Stage>();
            nowStage.index = nowIndexList[a];
            // dataArray and trainingList are indexed by stage index, not by position in the list.
            nowStage.buttonText.text = trainingSheet.dataArray[nowIndexList[a]].Trainingname;

            if (SaveLoadManager.instance.trainingList[nowIndexList[a]])
            {
                nowStage.clearCursor.gameObject.SetActive(true);
            }

            stageList.Add(nowStage);
        }

        scrollBar_stage.value = 1;
    }

    public void SetCursorActive()
    {
        // Expects the stage in nowIndex to be present in the current category's button list.
        stageList.Find(a => a.index == nowIndex).clearCursor.gameObject.SetActive(true);
    }

    public void StageButtonWork(int index)
    {
        // Cleared so that the next button starts the battle until HideTipLocked is pressed.
        toNext = false;

        if (trainingIns != null)
        {
            Destroy(trainingIns);
        }

        text_Title.text = trainingSheet.dataArray[index].Trainingname;
        text_Description.text = trainingSheet.dataArray[index].Trainingdescription;

        // The prefab name is the TrainingNameEnum value at index+1; stage 0 loads the prefab named
        // after enum value 1.
        trainingIns = Instantiate(Resources.Load("Trainings/" + ((TrainingNameEnum)(index + 1)).ToString()) as GameObject);
        trainingIns.transform.SetParent(gameObject.transform);
        nowTraining = trainingIns.GetComponent<Training>();
        nowTraining.enemyHP = trainingSheet.dataArray[index].Enemyhp;
        node.enemyNameEnum = (EnemyNameEnum)trainingSheet.dataArray[index].Enemyindex;


        GameSceneManager.instance.player.preset = nowTraining.playerPreset;
        MapManager.instance.hpBouns = trainingSheet.dataArray[index].Playerhp;
        // The slot lists are emptied before player.Setting and SlotSync run with the preset
        // assigned above.
        GameSceneManager.instance.player.cardDataList_Slot.Clear();
        GameSceneManager.instance.player.slotDataList.Clear();
        GameSceneManager.instance.player.Setting();
        GameSceneManager.instance.SlotSync();

        InsImage(index);

        // During battle, browsing stages does not change which stage NextButtonWork and
        // SetCursorActive use.
        if (!GameSceneManager.instance.isBattleNow)
        {
            nowIndex = index;
        }

        if (SaveLoadManager.instance.trainingList[index])
        {
            tipLocked.gameObject.SetActive(false);
        }

        else
        {
            tipLocked.gameObject.SetActive(true);
        }
    }

    public void HideTipLocked()
    {
        // Makes the next NextButtonWork call advance to the following stage instead of starting a
        // battle.
        toNext = true;
        tipLocked.gameObject.SetActive(false);
    }

    public void InsImage(int index)
    {
        cardFolder = null;
        cardInfoList.Clear();
        cardList.Clear();
        if (imageIns != null) { Destroy(imageIns); }
        if (cardInfoIns != null) { Destroy(cardInfoIns); }

        // The image prefab is named after Training_ImageNameEnum at index+1, like the stage
        // prefab.
        imageIns = Instantiate(Resources.Load("Trainings_Image/" + ((Training_ImageNameEnum)(index + 1)).ToString()) as GameObject);
        imageIns.transform.SetParent(imageFolder.transform);
        imageIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        imageIns.transform.localScale = Vector3.one;
        trainingInfo = imageIns.GetComponent<TrainingInfo>();

        // folderList runs parallel to cardIndexList. A null folder creates no new CardInfo, so
        // that card binds to the most recent CardInfo, which is added to the list again.
        for (int a = 0; a < trainingInfo.cardIndexList.Count; a++)
        {
            cardFolder = trainingInfo.folderList[a];

            if (cardFolder != null)
            {
                cardInfoIns = Instantiate(Resources.Load("Prefabs/Card") as GameObject);
                cardInfoIns.transform.SetParent(cardFolder.transform);
                cardInfoIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
                cardInfoIns.transform.localScale = Vector3.one;
                cardInfo = cardInfoIns.GetComponent<CardInfo>();
                cardInfo.type = CardInfo.CardInfoType.Help;
            }

            cardIns = Instantiate(Resources.Load("Cards_Original/" + CardManager.instance.IndexToName(CardPackType.Original, trainingInfo.cardIndexList[a])) as GameObject);
            card = cardIns.GetComponent<Card>();
            card.owner = GameSceneManager.instance.player;
            card.Setting();
            cardInfo.card = card;
            cardInfo.Sync();
            // cardInfoList and cardList stay position-aligned; the Training_ stage scripts index
            // both by position.
            cardInfoList.Add(cardInfo);
            cardList.Add(card);
        }
    }

    public void NextButtonWork()
    {
        if (toNext)
        {
            // If nowIndex is missing, FindIndex gives -1 and the first stage loads; on the last
            // stage nothing loads.
            int myIndex = nowIndexList.FindIndex(a => a == nowIndex);

            if (myIndex != nowIndexList.Count - 1)
            {
                StageButtonWork(nowIndexList[myIndex + 1]);
            }
            
            toNext = false;
            return;
        }
        

        // A battle starts only outside battle and only while SaveLoadManager.isTraining is set.
        if (GameSceneManager.instance.isBattleNow)
        {
            return;
        }

        if (!SaveLoadManager.instance.isTraining)
        {
            return;
        }


        node.isAble = true;
        MapManager.instance.nowNode = node;
        node.ClickWork();
        gameObject.SetActive(false);
    }

    public void BackButtonWork()
    {

    }
}
