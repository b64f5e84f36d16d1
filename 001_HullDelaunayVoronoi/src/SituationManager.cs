/*
 * Drives the story situations from a per-language data sheet whose rows are addressed by nowIndex.
 * Setting picks the situation and script sheets and must run before Sync. Sync reads the current
 * row and either rebuilds the situation prefab, info panel, card slots, helpers and image, or only
 * refreshes the texts of the live situation. Responses move nowIndex and call Sync again. End
 * grants the row's rewards, tears everything down and then either starts a battle or lets time
 * pass on the map.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Enum.Parse matches member names against the Rewardtype strings in the sheet, so a renamed member
/// must still equal the sheet text exactly. TakeReward gives the effect of each member.
/// </summary>
public enum RewardType {
    Null,
    CardA1_0,
    CardA1_1,
    CardA1_2,
    CardA1_3,
    CardA2_0,
    CardA2_1,
    CardA2_2,
    CardA2_3,
    CardA3_0,
    CardA3_1,
    CardA3_2,
    CardA3_3,
    CardD1_0,
    CardD1_1,
    CardD1_2,
    CardD1_3,
    CardD2_0,
    CardD2_1,
    CardD2_2,
    CardD2_3,
    CardD3_0,
    CardD3_1,
    CardD3_2,
    CardD3_3,
    HP1,
    HP2,
    HP3,
    HP4,
    HP5,
    HP_1,
    HP_2,
    HP_3,
    HP_4,
    CardPack1,
    CardPack2,
    CardPack3,
    CardPack4,
    CardPack5,
    Day1,
    Day2,
    Day3,
    Day4,
    SealA1D1,
    SealA1D2,
    SealA1D3,
    SealA2D1,
    SealA2D2,
    SealA2D3,
    SealA3D1,
    SealA3D2,
    SealA3D3,
    Tier1,
    Tier2,
    Tier3,
    Tier4,
}

public class SituationManager : MonoBehaviour {

    /// <summary>
    /// Row in situationSheet_Original.dataArray that is currently shown; Sync, SituationInfoSync
    /// and End all read that row.
    /// </summary>
    public int nowIndex;
    /// <summary>
    /// Codeindex of the current row; the prefab loaded is the SituationNameEnum member whose value
    /// is Codeindex + 1.
    /// </summary>
    public int index_Situation;
    public int index_SituationImage;

    public GameObject situationIns;
    /// <summary>
    /// Image of the current row. It survives rebuilds by moving under situationFolder while the old
    /// panel is destroyed.
    /// </summary>
    public GameObject situationImageIns;
    public GameObject imageFolder;
    public Situation nowSituation;
    public SituationInfo nowSituationInfo;
    GameObject situationInfoIns;

    public SituationHelper nowSituationHelper;
    GameObject situationHelperIns;
    SituationHelper situationHelper;

    public List<CardInfo> cardInfoList;
    GameObject cardInfoIns;
    CardInfo cardInfo;

    /// <summary>
    /// Scratch target for int.TryParse in SituationInfoSync.
    /// </summary>
    int mainTextIndex;

    public SituationSheet_Original situationSheet_Original;
    public ScriptSheet_Original scriptSheet_Original;
    public List<SituationSheet_Original> situationSheetList;
    public List<ScriptSheet_Original> scriptSheetList;

    public GameObject situationFolder;
    /// <summary>
    /// Awake sets this to the first instance; later instances leave it unchanged.
    /// </summary>
    public static SituationManager instance;

    private void Awake() {
        if (instance == null) {
            instance = this;
        }
    }

    public void Clear() {

    }

    //세이브 정보의 언어에 맞는 SituationSheet_Original 객체를 선택
    public void Setting() {
        // The language value serves as a list index, so both sheet lists need one entry per
        // language, in enum order.
        situationSheet_Original = situationSheetList[(int)SaveLoadManager.instance.language];
        scriptSheet_Original = scriptSheetList[(int)SaveLoadManager.instance.language];
    }

    public void Sync() {
        // The map button is shown while a situation is open, and End hides it again.
        GameSceneManager.instance.mapButton.SetActive(true);
        Clear();
        index_Situation = situationSheet_Original.dataArray[nowIndex].Codeindex;
        // Rebuilds unless the row has Codeindex 0, a situation is still alive and the row is not a
        // Result. ResponseTo and SituationDone clear nowSituation, so after either of them this
        // branch always runs.
        if (index_Situation != 0 || nowSituation == null || (index_Situation == 0 && situationSheet_Original.dataArray[nowIndex].SITUATIONTYPE == SituationType.Result)) {
            if (situationImageIns != null) {
                // The image is a child of the old panel's imagePanel. Moving it out first keeps it
                // alive when situationInfoIns is destroyed.
                situationImageIns.transform.SetParent(situationFolder.transform);
            }
            Destroy(situationIns);
            Destroy(situationInfoIns);
            // For example, Codeindex 0 loads the prefab named by SituationNameEnum value 1.
            situationIns = Instantiate(Resources.Load("Situations/" + ((SituationNameEnum)(index_Situation + 1)).ToString()) as GameObject, situationFolder.transform);
            situationIns.transform.localScale = Vector3.one;
            nowSituation = situationIns.GetComponent<Situation>();
            nowSituation.type = situationSheet_Original.dataArray[nowIndex].SITUATIONTYPE;
            // Every row that shares this Codeindex and has a nonzero Toindex becomes a choice,
            // built from its Cardtag, Toindex and first Rewardtype, in sheet order.
            if(nowSituation.type == SituationType.CardChoose1) {
                for (int i = 0; i < situationSheet_Original.dataArray.Length; i++) {
                    if (situationSheet_Original.dataArray[i].Codeindex == index_Situation) {
                        if (situationSheet_Original.dataArray[i].Toindex != 0) {
                            nowSituation.choiceList.Add(new Choice(situationSheet_Original.dataArray[i].Cardtag, situationSheet_Original.dataArray[i].Toindex, situationSheet_Original.dataArray[i].Rewardtype[0]));
                        }
                    }
                }
            }
            nowSituation.nowNode = MapManager.instance.nowNode;
            // Order matters here. The panel must exist before SituationInfoSync reads it, and card
            // slots and helpers are parented to its imagePanel. Estimate runs after the card slots
            // are in cardInfoList.
            InsSitutationInfo();
            SituationInfoSync();
            InsCardInfo();
            InsSituationSpecial();
            if (situationImageIns != null) {
                situationImageIns.transform.SetParent(nowSituationInfo.imagePanel.transform);
                situationImageIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
                situationImageIns.transform.SetAsFirstSibling();
                situationImageIns.transform.localScale = Vector3.one;
            }
            nowSituation.Estimate();
            GameSceneManager.instance.SlotSync();
        } else {
            if (nowSituation != null) {
                nowSituation.type = situationSheet_Original.dataArray[nowIndex].SITUATIONTYPE;
            }
            // SituationInfoSync appends to this list, so it is cleared first. Otherwise old
            // entries would stay at indexes 0 to 2, and DefaultResponse would jump with stale
            // values.
            nowSituationInfo.responseIndexList.Clear();
            SituationInfoSync();
        }
        // A nonzero Imageindex replaces the image, even one just carried over from a rebuild. The
        // new image is created hidden, and ShowSituationIns, invoked by name, shows it 0.1 seconds
        // later.
        if (situationSheet_Original.dataArray[nowIndex].Imageindex != 0) {
            Destroy(situationImageIns);
            situationImageIns = Instantiate(Resources.Load("Situations_Image/" + (Situation_ImageNameEnum)situationSheet_Original.dataArray[nowIndex].Imageindex) as GameObject);
            situationImageIns.transform.SetParent(nowSituationInfo.imagePanel.transform);
            situationImageIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            situationImageIns.transform.SetAsFirstSibling();
            situationImageIns.transform.localScale = Vector3.one;

            situationImageIns.SetActive(false);
            Invoke("ShowSituationIns", 0.1f);
        }
        // Runs at the end of every Sync, after the panel and texts are set, so situations can
        // adjust buttons the way Lab_NewSlot does.
        nowSituation.BeforeWork();
    }

    public void ShowSituationIns() {
        situationImageIns.SetActive(true);
    }

    /// <summary>
    /// Picks the panel prefab by situation type; only Result, Select2 and CardChoose1 have one
    /// here.
    /// </summary>
    void InsSitutationInfo() {

        switch (nowSituation.type) {
            case SituationType.Result:
                situationInfoIns = Instantiate(Resources.Load("Prefabs/SituationInfo_Result") as GameObject);
                break;
            case SituationType.Select2:
                situationInfoIns = Instantiate(Resources.Load("Prefabs/SituationInfo_Selection") as GameObject);
                break;
            case SituationType.CardChoose1:
                situationInfoIns = Instantiate(Resources.Load("Prefabs/SituationInfo_CardChoose") as GameObject);
                break;
        }

        situationInfoIns.transform.SetParent(situationFolder.transform);
        situationInfoIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        situationInfoIns.transform.localScale = Vector3.one;
        // Places the panel as the second child of situationFolder.
        situationInfoIns.transform.SetSiblingIndex(1);
    }

    /// <summary>
    /// Fills the panel from the current row and appends its response indexes in button order:
    /// Response1 first, then Response2 and Response3 unless the row is a Result.
    /// </summary>
    public void SituationInfoSync() {
        nowSituationInfo = situationInfoIns.GetComponent<SituationInfo>();
        nowSituationInfo.situation = nowSituation;
        //본문을 스크립트 텍스트가 아닌 숫자로 지정했다면, 스크립트 텍스트에서 가져온다.
        if (!string.IsNullOrEmpty(situationSheet_Original.dataArray[nowIndex].Maintext) && int.TryParse(situationSheet_Original.dataArray[nowIndex].Maintext, out mainTextIndex)) {
            // For example, a Maintext of "12" shows Eins0 from row 12 of the script sheet;
            // non-numeric text is shown as it is.
            nowSituationInfo.text_Main.text = scriptSheet_Original.dataArray[mainTextIndex].Eins0;
        } else {
            nowSituationInfo.text_Main.text = situationSheet_Original.dataArray[nowIndex].Maintext;
        }
        nowSituationInfo.text_Situation.text = situationSheet_Original.dataArray[nowIndex].Situationtext;
        nowSituationInfo.textList_Option[0].text = situationSheet_Original.dataArray[nowIndex].Option1;
        nowSituationInfo.responseIndexList.Add(situationSheet_Original.dataArray[nowIndex].Response1);
        // Result panels have a single option, so no descriptions, extra buttons or further
        // responses are set.
        if (nowSituation.type == SituationType.Result) {
            return;
        }
        nowSituationInfo.textList_Description[0].text = situationSheet_Original.dataArray[nowIndex].Description1;
        //Option2가 비어 있다면 비활성화 한다.
        if (situationSheet_Original.dataArray[nowIndex].Option2 == string.Empty) {
            nowSituationInfo.buttonList[1].SetActive(false);
        } else {
            nowSituationInfo.buttonList[1].SetActive(true);
            nowSituationInfo.textList_Option[1].text = situationSheet_Original.dataArray[nowIndex].Option2;
        }
        //Option3가 비어 있다면 비활성화 한다.
        if (situationSheet_Original.dataArray[nowIndex].Option3 == string.Empty) {
            nowSituationInfo.buttonList[2].SetActive(false);
        } else {
            nowSituationInfo.buttonList[2].SetActive(true);
            nowSituationInfo.textList_Option[2].text = situationSheet_Original.dataArray[nowIndex].Option3;
        }
        nowSituationInfo.textList_Description[1].text = situationSheet_Original.dataArray[nowIndex].Description2;
        nowSituationInfo.textList_Description[2].text = situationSheet_Original.dataArray[nowIndex].Description3;
        nowSituationInfo.responseIndexList.Add(situationSheet_Original.dataArray[nowIndex].Response2);
        nowSituationInfo.responseIndexList.Add(situationSheet_Original.dataArray[nowIndex].Response3);
    }

    /// <summary>
    /// Creates one empty card slot per entry of cardInfoPosList, placed at that position. As a
    /// result, cardInfoList[i] is the slot at position i that situations read.
    /// </summary>
    void InsCardInfo() {
        for (int i = 0; i < nowSituation.cardInfoPosList.Count; i++) {
            cardInfoIns = Instantiate(Resources.Load("Prefabs/Card") as GameObject);
            cardInfo = cardInfoIns.GetComponent<CardInfo>();
            cardInfo.type = CardInfo.CardInfoType.Situation;
            cardInfo.card = null;
            cardInfo.Sync();
            cardInfoIns.transform.SetParent(nowSituationInfo.imagePanel.transform);
            cardInfoIns.transform.localScale = Vector3.one;
            cardInfoIns.GetComponent<RectTransform>().anchoredPosition3D = nowSituation.cardInfoPosList[i];
            nowSituation.cardInfoList.Add(cardInfo);
        }
    }

    /// <summary>
    /// Helper prefabs and positions are paired by index, so situationHelperPosList needs at least
    /// as many entries as the prefab list. Each helper is set up and collected into
    /// situationHelperList.
    /// </summary>
    void InsSituationSpecial() {
        for (int i = 0; i < nowSituation.situationHelperPrefabList.Count; i++) {
            situationHelperIns = Instantiate(nowSituation.situationHelperPrefabList[i]);
            situationHelperIns.transform.SetParent(nowSituationInfo.imagePanel.transform);
            situationHelperIns.GetComponent<RectTransform>().anchoredPosition3D = nowSituation.situationHelperPosList[i];
            situationHelperIns.transform.localScale = Vector3.one;
            situationHelperIns.GetComponent<SituationHelper>().Setting();
            nowSituation.situationHelperList.Add(situationHelperIns.GetComponent<SituationHelper>());
        }
    }

    /// <summary>
    /// Ends the situation when the first response index is 0, whatever index is passed. Otherwise
    /// it jumps to that response row without destroying the situation and leaves Sync to decide
    /// whether to rebuild.
    /// </summary>
    public void DefaultResponse(int index) {
        if (nowSituationInfo.responseIndexList[0] == 0) {
            End();
            return;
        }
        nowIndex = nowSituationInfo.responseIndexList[index];
        Sync();
    }

    /// <summary>
    /// Clearing nowSituation makes the next Sync rebuild the situation; the info panel is left for
    /// Sync to destroy.
    /// </summary>
    public void SituationDone() {
        Destroy(nowSituation.gameObject);
        nowSituation = null;
    }

    /// <summary>
    /// Unlike DefaultResponse, this always destroys the situation first, so the target row is built
    /// fresh.
    /// </summary>
    public void ResponseTo(int index) {
        nowIndex = index;
        SituationDone();
        Sync();
    }

    /// <summary>
    /// Finishes the situation. It grants the current row's rewards and removes the situation and
    /// its panel. Enemy nodes then start a battle; other nodes sync the slots and, when a visit is
    /// pending, pass time and mark the node visited.
    /// </summary>
    public void End() {

        if (!MapManager.instance.mapFolder.activeSelf) {
            MapManager.instance.Show_Map(false);
        }

        // Each nonblank Rewardtype string must name a RewardType member exactly, since Enum.Parse
        // throws on unknown names.
        for (int i = 0; i < situationSheet_Original.dataArray[nowIndex].Rewardtype.Length; i++) {
            if (!string.IsNullOrEmpty(situationSheet_Original.dataArray[nowIndex].Rewardtype[i])) {
                TakeReward((RewardType)System.Enum.Parse(typeof(RewardType), situationSheet_Original.dataArray[nowIndex].Rewardtype[i]));
            }
        }

        GameSceneManager.instance.mapButton.SetActive(false);

        // Both objects are destroyed and their references cleared, so nothing may use nowSituation
        // or nowSituationInfo until Sync builds them again.
        Destroy(nowSituation.gameObject);
        Destroy(nowSituationInfo.gameObject);
        nowSituation = null;
        nowSituationInfo = null;

        //전투 노드일 경우 바로 전투가 열림.
        if (MapManager.instance.nowNode.enemyNameEnum != EnemyNameEnum.Null) {
            // Battle nodes return here and skip SlotSync and the visit handling below.
            situationFolder.SetActive(false);
            MapManager.instance.Setting_Stage();
            return;
        }
        //방문완료 예약이 있다면
        GameSceneManager.instance.SlotSync();
        if (SaveLoadManager.instance.count_VisitDone != 0) {
            // Time passes on the map before the current node is marked visited.
            MapManager.instance.TimeFlow();
            MapManager.instance.nowNode.VisitDone();
        }
        situationFolder.SetActive(false);
    }

    public void DestroySituation() {
        situationFolder.SetActive(false);
    }

    //랜덤한 상황을 고르는 부분
    public int GetSituationIndex() {
        // Rows marked Basic always join the pool, and rows marked Bad join once the map level is
        // not 0. Each pooled row is equally likely.
        List<int> indexList = new List<int>();
        for (int i = 0; i < situationSheet_Original.dataArray.Length; i++) {
            //기본 상황들은 일단 다 넣는다
            if (situationSheet_Original.dataArray[i].Concepttype == "Basic") {
                indexList.Add(i);
            }
            //Concepttype이 'Bad'라면 맵 레벨이 0이 아닐 때만 넣는다.
            if (MapManager.instance.nowMap.mapLevel != 0 && situationSheet_Original.dataArray[i].Concepttype == "Bad") {
                indexList.Add(i);
            }
        }
        // Random.Range with ints excludes the upper bound, so any pooled index can be picked. An
        // empty pool makes indexList[0] throw.
        return indexList[Random.Range(0, indexList.Count)];
    }

    /// <summary>
    /// Finds the first row whose Situationindex equals index and returns its position in dataArray,
    /// or -1 if no row matches.
    /// </summary>
    public int GetSituationIndex(int index) {
        for (int i = 0; i < situationSheet_Original.dataArray.Length; i++) {
            if (situationSheet_Original.dataArray[i].Situationindex == index) {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Adds a random Original-pack card of the given type and tier to the inventory as new
    /// CardData, then refreshes the player with Setting.
    /// </summary>
    void CardReward(CardType type, int tier) {
        int cardIndex = CardManager.instance.GetRandomTargetCardIndex(CardPackType.Original, type, tier, true, true);
        CardData cardData = new CardData();
        cardData.cardIndex = cardIndex;
        cardData.cardPackType = CardPackType.Original;
        cardData.cardType = type;
        GameSceneManager.instance.player.AddCardData_Inventory(cardData);
        GameSceneManager.instance.player.Setting();
    }

    /// <summary>
    /// Applies one reward. Card rewards take type and tier from the member name, so CardD2_3 gives
    /// a D2 card of tier 3. CardPack n raises the pack level by n and Day n passes time. HP n heals
    /// by n, HP_n loses n, and Seal members add the matching seal.
    /// </summary>
    public void TakeReward(RewardType type) {
        switch (type) {
            case RewardType.CardA1_0:
                CardReward(CardType.A1, 0);
                break;
            case RewardType.CardA2_0:
                CardReward(CardType.A2, 0);
                break;
            case RewardType.CardA3_0:
                CardReward(CardType.A3, 0);
                break;


            case RewardType.CardD1_0:
                CardReward(CardType.D1, 0);
                break;
            case RewardType.CardD2_0:
                CardReward(CardType.D2, 0);
                break;
            case RewardType.CardD3_0:
                CardReward(CardType.D3, 0);
                break;


            case RewardType.CardA1_1:
                CardReward(CardType.A1, 1);
                break;
            case RewardType.CardA2_1:
                CardReward(CardType.A2, 1);
                break;
            case RewardType.CardA3_1:
                CardReward(CardType.A3, 1);
                break;


            case RewardType.CardD1_1:
                CardReward(CardType.D1, 1);
                break;
            case RewardType.CardD2_1:
                CardReward(CardType.D2, 1);
                break;
            case RewardType.CardD3_1:
                CardReward(CardType.D3, 1);
                break;


            case RewardType.CardA1_2:
                CardReward(CardType.A1, 2);
                break;
            case RewardType.CardA2_2:
                CardReward(CardType.A2, 2);
                break;
            case RewardType.CardA3_2:
                CardReward(CardType.A3, 2);
                break;


            case RewardType.CardD1_2:
                CardReward(CardType.D1, 2);
                break;
            case RewardType.CardD2_2:
                CardReward(CardType.D2, 2);
                break;
            case RewardType.CardD3_2:
                CardReward(CardType.D3, 2);
                break;


            case RewardType.CardA1_3:
                CardReward(CardType.A1, 3);
                break;
            case RewardType.CardA2_3:
                CardReward(CardType.A2, 3);
                break;
            case RewardType.CardA3_3:
                CardReward(CardType.A3, 3);
                break;


            case RewardType.CardD1_3:
                CardReward(CardType.D1, 3);
                break;
            case RewardType.CardD2_3:
                CardReward(CardType.D2, 3);
                break;
            case RewardType.CardD3_3:
                CardReward(CardType.D3, 3);
                break;
            case RewardType.CardPack1:
                GameSceneManager.instance.cardPack.IncreaseLevel(1);
                GameSceneManager.instance.SetStatusAnim_CardPack(1);
                break;
            case RewardType.CardPack2:
                GameSceneManager.instance.cardPack.IncreaseLevel(2);
                GameSceneManager.instance.SetStatusAnim_CardPack(2);
                break;
            case RewardType.CardPack3:
                GameSceneManager.instance.cardPack.IncreaseLevel(3);
                GameSceneManager.instance.SetStatusAnim_CardPack(3);
                break;
            case RewardType.CardPack4:
                GameSceneManager.instance.cardPack.IncreaseLevel(4);
                GameSceneManager.instance.SetStatusAnim_CardPack(4);
                break;
            case RewardType.CardPack5:
                GameSceneManager.instance.cardPack.IncreaseLevel(5);
                GameSceneManager.instance.SetStatusAnim_CardPack(5);
                break;
            case RewardType.Day1:
                // Day1 calls the bool overload of TimeFlow, while the other Day members pass a
                // count.
                MapManager.instance.timeline_Map.TimeFlow(true);
                break;
            case RewardType.Day2:
                MapManager.instance.timeline_Map.TimeFlow(2);
                break;
            case RewardType.Day3:
                MapManager.instance.timeline_Map.TimeFlow(3);
                break;
            case RewardType.Day4:
                MapManager.instance.timeline_Map.TimeFlow(4);
                break;
            case RewardType.HP1:
                MapManager.instance.ChangeHP(1);
                GameSceneManager.instance.SetStatusAnim_HP(1);
                break;
            case RewardType.HP2:
                MapManager.instance.ChangeHP(2);
                GameSceneManager.instance.SetStatusAnim_HP(2);
                break;
            case RewardType.HP3:
                MapManager.instance.ChangeHP(3);
                GameSceneManager.instance.SetStatusAnim_HP(3);
                break;
            case RewardType.HP4:
                MapManager.instance.ChangeHP(4);
                GameSceneManager.instance.SetStatusAnim_HP(4);
                break;
            case RewardType.HP5:
                MapManager.instance.ChangeHP(5);
                GameSceneManager.instance.SetStatusAnim_HP(5);
                break;
            case RewardType.HP_1:
                MapManager.instance.ChangeHP(-1);
                GameSceneManager.instance.SetStatusAnim_HP(-1);
                break;
            case RewardType.HP_2:
                MapManager.instance.ChangeHP(-2);
                GameSceneManager.instance.SetStatusAnim_HP(-2);
                break;
            case RewardType.HP_3:
                MapManager.instance.ChangeHP(-3);
                GameSceneManager.instance.SetStatusAnim_HP(-3);
                break;
            case RewardType.HP_4:
                MapManager.instance.ChangeHP(-4);
                GameSceneManager.instance.SetStatusAnim_HP(-4);
                break;

            case RewardType.SealA1D1:
                GameSceneManager.instance.cardPack.AddSeal(SealNameEnum.Seal_0_A1D1);
                break;
            case RewardType.SealA1D2:
                GameSceneManager.instance.cardPack.AddSeal(SealNameEnum.Seal_1_A1D2);
                break;
            case RewardType.SealA1D3:
                GameSceneManager.instance.cardPack.AddSeal(SealNameEnum.Seal_2_A1D3);
                break;
            case RewardType.SealA2D1:
                GameSceneManager.instance.cardPack.AddSeal(SealNameEnum.Seal_3_A2D1);
                break;
            case RewardType.SealA2D2:
                GameSceneManager.instance.cardPack.AddSeal(SealNameEnum.Seal_4_A2D2);
                break;
            case RewardType.SealA2D3:
                GameSceneManager.instance.cardPack.AddSeal(SealNameEnum.Seal_5_A2D3);
                break;
            case RewardType.SealA3D1:
                GameSceneManager.instance.cardPack.AddSeal(SealNameEnum.Seal_6_A3D1);
                break;
            case RewardType.SealA3D2:
                GameSceneManager.instance.cardPack.AddSeal(SealNameEnum.Seal_7_A3D2);
                break;
            case RewardType.SealA3D3:
                GameSceneManager.instance.cardPack.AddSeal(SealNameEnum.Seal_8_A3D3);
                break;
            // Tier members and Null grant nothing.
            case RewardType.Tier1:
                break;
            case RewardType.Tier2:
                break;
            case RewardType.Tier3:
                break;
            case RewardType.Tier4:
                break;
        }
    }
}
