/*
 * Runs the game scene's battle and map interface from one MonoBehaviour that other code reaches
 * through the static instance. It holds references to both characters, the slots, the HP bars, the
 * deck editor, the card pack, effects and cameras. Update turns keys and mouse clicks into slot
 * card layering, memory button presses, deck and map toggles, and a UI raycast that clears hover
 * helpers once the pointer leaves a card. Setting queues the battle intro on TimeManager's nowFlow
 * and ends by handing out the first turn. SelectSlot pauses that flow and queues a pending
 * SelectInfo. SlotSelectWork later resolves the queued choices, records them for replay, applies
 * payments and resumes the flow.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Most fields are Inspector-assigned scene references; the methods below assume they are set and
/// do not null-check most of them.
/// </summary>
public class GameSceneManager : MonoBehaviour
{
    // 싱글톤
    public static GameSceneManager instance;

    /// <summary>
    /// Only the first instance to wake is kept as the singleton; a later copy leaves instance
    /// unchanged and is not destroyed.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
            instance = this;
    }


    // 전체 흐름 상태 관리
    public bool isBattleNow = false;
    /// <summary>
    /// Set by SelectSlot and cleared by SlotSelectWork once selectInfoList is empty;
    /// SelectButtonWork and SlotSelectWork do nothing while it is false.
    /// </summary>
    public bool isSlotSelectNow = false;
    public bool isNewCard;
    public bool isStandard;


    // 각 카드별 슬롯 선택 상황
    public List<SelectInfo> selectInfoList;
    /// <summary>
    /// The floating prompt card shown for Overpay choices. SelectSlot creates it at most once per
    /// prompt and SlotSelectWork destroys it and nulls both fields; a non-null selectCardInfo is
    /// what lets the number keys reach the memory buttons.
    /// </summary>
    public GameObject selectCardIns;
    public CardInfo selectCardInfo;
    public List<Card> nowSelectCardList;
    public List<SlotHelper.SlotSelectType> nowSelectTypeList;
    public List<SlotHelper.SlotCheckType> nowCheckTypeList;

    /// <summary>
    /// UI mode flags; the deck and inventory toggles below keep isDeckOpen_Mini and isInventoryOpen
    /// from both being true after a button press.
    /// </summary>
    public bool isMapOpen = false;
    public bool isInventoryOpen = false;
    public bool isDeckOpen_Mini = false;
    public bool isDeckOpen_Full = false;
    /// <summary>
    /// While this is true during the player's turn, Update returns before CardCheck, so hover
    /// helpers are not cleared.
    /// </summary>
    public bool isEffectNow = false;

    // 캐릭터
    public Character player;
    public Character enemy;
    public TrainingEdit trainingEdit;

    // UI
    public GameObject battleFolder;
    public GameObject slotFolder;
    public GameObject seeDeckButton;
    public GameObject forwardFolder;
    public GameObject forwardEffectFolder;

    public Animator slotAnim;


    // 맵
    public GameObject mapButton;

    // 덱 에디트
    public DeckEdit deckEdit;
    public Animator deckEditAnim;
    public Animator deckEditButtonAnim;

    // 카드팩
    public CardPack cardPack;
    public Log log;
    
    // 체력바
    public Bar_HP barHP_Player;
    public Bar_HP barHP_Enemy;

    // 슬롯
    public List<Slot> slotList;
    /// <summary>
    /// Enemy slots are addressed by the same slotIndex scheme as slotList through GetSlot(false,
    /// index).
    /// </summary>
    public List<Slot> slotList_Enemy;
    public Slot nowSlot;
    public GameObject slotTempFolder;
    public GameObject slotTempFolder_Back;
    /// <summary>
    /// rayCaster, pointerEventData and results back the pointer tests in isPointerOnCard and
    /// CardCheck; results is replaced with a new list on every test.
    /// </summary>
    public GraphicRaycaster rayCaster;
    public PointerEventData pointerEventData;
    public LayerMask cardLayerMask;
    public List<RaycastResult> results;
    public EventSystem es;

    // RenderTexture
    public RawImage rawImage_MobileGeneral; // 일반적인 상황
    public RawImage rawImage_CardPack; // 카드 팩을 띄운 상황

    /// <summary>
    /// True while Tab is held during an enemy cast; it stops Update from calling CardCheck, so
    /// helpers survive until Tab is released.
    /// </summary>
    public bool isStopRaycast;

    // 튜토리얼
    public GameObject tutorial_Battle;
    public GameObject tutorial_DeckEdit;

    // 게임 오버
    public GameObject gameOver_Standard;
    public GameObject gameOver_Story;
    public GameObject gameOver_Training;

    public Image gameOverPack_Standard;
    public Image gameOverPack_Story;
    public TextMeshProUGUI gameOver_HP;
    public TextMeshProUGUI gameOver_PackLevel;

    public Image GameOver_PackLevelImage;

    public List<Sprite> packSpriteList;

    // 이펙트
    public GameObject playerTurnEffect;
    public GameObject enemyTurnEffect;
    public GameObject trainingClearEffect;
    public GameObject selectSlotEffect;
    public Animator selectSlotAnim;
    public GameObject memoryEffect;
    public Animator memoryAnim;
    public TextMeshProUGUI selectSlotText;

    public GameObject settingButton;
    public GameObject pauseMenu;

    // 사용한 최신의 카드
    public CardInfo recentCardInfo;

    // 상태창
    public Animator statusAnim;
    public Animator statusAnim_Sub;
    public TextMeshProUGUI text_HP;
    public TextMeshProUGUI text_PackLevel;
    public TextMeshProUGUI text_HPChange;
    public TextMeshProUGUI text_PackLevelChange;

    public Image image_PackLevel;

    // 맵 맨 위 표기
    public TextMeshProUGUI text_nowMap;

    // 테스트
    public Tester tester;

    // 컷 씬
    public GameObject cutSceneIns;

    // 3초간 표시될 섹터 알림
    public GameObject sectorOpening;
    /// <summary>
    /// Translators for the sector banner; ShowSectorOpening fills their index fields from the
    /// current map before syncing.
    /// </summary>
    public Translater translater_sectorLevel;
    public Translater translater_sectorWhere;

    // 도감
    public OriginalCard originalCard;
    public Animator cameraAnim_General;
    public Animator cameraAnim_Character;
    public Camera camera_UI;
    public Camera camera_General;
    public Camera camera_Character;

    // 적 시트
    public EnemySheet_Original enemySheet_Original;

    /// <summary>
    /// pointerEventData must exist before the first CardCheck; Unity runs Start before this
    /// object's first Update.
    /// </summary>
    private void Start()
    {
        pointerEventData = new PointerEventData(es);
    }

    /// <summary>
    /// Checks run in a fixed order each frame: Tab cast handling, slot layering keys, memory keys,
    /// Escape, map click, and last the hover cleanup, which the early return can skip.
    /// </summary>
    private void Update()
    {
        // 다시 총알 장전 > 캐스팅 도중의 카드를 사용해도 다시 대기상태로 돌아간다
        if (Input.GetKeyDown(KeyCode.Tab))
            if (enemy != null && enemy.nowCastingCard != null)
            {
                // Raised before TabWork so the raycast cleanup stays off for as long as Tab is
                // held.
                isStopRaycast = true;
                // Finds the timeline block helper whose card is the enemy's current casting card
                // and lets it handle the Tab press.
                TimeManager.instance.timeline.secondBlockHelperList.Find(a => a.card == enemy.nowCastingCard).TabWork();
                
            }

        // Releasing Tab re-enables CardCheck regardless of whether the press had set the flag.
        if (Input.GetKeyUp(KeyCode.Tab))
            isStopRaycast = false;


        // 슬롯 최우선으로
        if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.D) ||
            Input.GetKeyDown(KeyCode.F) || Input.GetKeyDown(KeyCode.G))
        {
            // Every key in this row raises order index 1 in all slots, not one slot per key; the
            // temp helpers are cleared because the layering just changed under the pointer.
            SetSlotFirstTo(1);
            DestroyTemp_Slot();
        }

        // Releasing any key in the row restores the default layering from SlotSiblingSetting.
        if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.D) ||
            Input.GetKeyUp(KeyCode.F) || Input.GetKeyUp(KeyCode.G))
        {
            SlotSiblingSetting();
            DestroyTemp_Slot();
        }

        // 슬롯 최우선으로
        if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.C) ||
            Input.GetKeyDown(KeyCode.V) || Input.GetKeyDown(KeyCode.B))
        {
            // The lower key row does the same for order index 2 in every slot.
            SetSlotFirstTo(2);
            DestroyTemp_Slot();
        }

        if (Input.GetKeyUp(KeyCode.Z) || Input.GetKeyUp(KeyCode.X) || Input.GetKeyUp(KeyCode.C) ||
            Input.GetKeyUp(KeyCode.V) || Input.GetKeyUp(KeyCode.B))
        {
            SlotSiblingSetting();
            DestroyTemp_Slot();
        }


        // 기억 사용버튼
        if (selectCardInfo != null)
        {
            // Keys 1 to 4 press memory buttons 0 to 3 only while an Overpay prompt card exists;
            // SelectButtonWork also requires isSlotSelectNow.
            if (Input.GetKeyDown(KeyCode.Alpha1))
                SelectButtonWork(0);

            if (Input.GetKeyDown(KeyCode.Alpha2))
                SelectButtonWork(1);

            if (Input.GetKeyDown(KeyCode.Alpha3))
                SelectButtonWork(2);

            if (Input.GetKeyDown(KeyCode.Alpha4))
                SelectButtonWork(3);
        }



        // Escape only closes the full deck editor; it does not open it, and it ignores the mini
        // deck and inventory.
        if (Input.GetKeyDown(KeyCode.Escape))
            if (isDeckOpen_Full)
                DeckEditButton(false);


        // Any left click while the map is open goes to MapButton, which hides the map unless
        // training mode blocks it.
        if (isMapOpen && Input.GetMouseButtonDown(0))
            MapButton();


        // Skips the hover cleanup below while a player-turn effect is playing.
        if (player.isTurn && isEffectNow)
            return;

        // Runs the pointer test every frame unless Tab suppression is active.
        if (!isStopRaycast)
            CardCheck();
    }

    // 트레이닝 클리어 표시 표시
    public void ShowTrainingDone()
    {
        // Paired with HideTrainingDone; both only toggle the clear effect object.
        trainingClearEffect.SetActive(true);
    }

    // 트레이닝 클리어 표시 숨김
    public void HideTrainingDone()
    {
        trainingClearEffect.SetActive(false);
    }

    // 3초간 표시될 섹터 알림
    // 알림창의 애니메이션이 끝날 시점에 연출 더미에서 실행됨
    public void ShowSectorOpening()
    {
        // Turning the object off and then on again re-enables it even when it is already active,
        // so the banner is shown afresh on each call.
        sectorOpening.SetActive(false);
        sectorOpening.SetActive(true);

        // The banner text comes from the current map's translation indices; Sync must follow so
        // the labels pick up the new index values.
        translater_sectorLevel.index = MapManager.instance.nowMap.translationIndex_Level;
        translater_sectorWhere.index = MapManager.instance.nowMap.translationIndex_Where;

        translater_sectorLevel.Sync();
        translater_sectorWhere.Sync();
    }


    /// <summary>
    /// Chooses the opening cut scene for each story's first sector; every other map falls to
    /// default and spawns nothing.
    /// </summary>
    public void InsCutScene()
    {
        // Each case maps one MapNameEnum value to one CutsceneNameEnum value and passes it to the
        // private overload.
        switch (MapManager.instance.nowMapEnum)
        {
            case MapNameEnum.Map_1_Story1Sector1:
                InsCutScene(CutsceneNameEnum.CutScene_1_Story1Start);
                break;

            case MapNameEnum.Map_2_Story2Sector1:
                InsCutScene(CutsceneNameEnum.CutScene_3_Story2Start);
                break;

            case MapNameEnum.Map_4_Story3Sector1:
                InsCutScene(CutsceneNameEnum.CutScene_5_Story3Start);
                break;

            case MapNameEnum.Map_7_Story4Sector1:
                InsCutScene(CutsceneNameEnum.CutScene_7_Story4Start);
                break;


            case MapNameEnum.Map_11_Story5Sector1:
                InsCutScene(CutsceneNameEnum.CutScene_9_Story5Start);
                break;

            default:
                break;
        }
    }

    // 컷 씬
    public void InsCutScene_Ending()
    {
        // Ending cut scenes are keyed to each story's final sector; Map_36_Standard5 reuses the
        // story 5 ending, and any other map spawns nothing.
        switch (MapManager.instance.nowMapEnum)
        {
            case MapNameEnum.Map_1_Story1Sector1:
                InsCutScene(CutsceneNameEnum.CutScene_2_Story1End);
                break;

            case MapNameEnum.Map_3_Story2Sector2:
                InsCutScene(CutsceneNameEnum.CutScene_4_Story2End);
                break;

            case MapNameEnum.Map_6_Story3Sector3:
                InsCutScene(CutsceneNameEnum.CutScene_6_Story3End);
                break;

            case MapNameEnum.Map_10_Story4Sector4:
                InsCutScene(CutsceneNameEnum.CutScene_8_Story4End);
                break;

            case MapNameEnum.Map_15_Story5Sector5:
                InsCutScene(CutsceneNameEnum.CutScene_10_Story5End);
                break;
            case MapNameEnum.Map_36_Standard5:
                InsCutScene(CutsceneNameEnum.CutScene_10_Story5End);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Loads the prefab from Resources under "CutScenes/" plus the enum member's name, so each
    /// member name must match a prefab asset name. It parents the instance under the map canvas and
    /// resets its anchored position and scale after parenting.
    /// </summary>
    void InsCutScene(CutsceneNameEnum nameEnum)
    {
        cutSceneIns = Instantiate(Resources.Load("CutScenes/" + nameEnum.ToString()) as GameObject);
        cutSceneIns.transform.SetParent(MapManager.instance.canvas.transform);
        cutSceneIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        cutSceneIns.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Forwards a memory button press to the prompt card only while a selection is pending and a
    /// prompt card exists.
    /// </summary>
    public void SelectButtonWork(int index)
    {
        if (!isSlotSelectNow)
            return;

        if (selectCardInfo == null)
            return;

        selectCardInfo.MemoryButtonWork(index);
    }

    /// <summary>
    /// Restores the default layering first, then moves the given card's CardInfo in its slot to
    /// sibling index 2; card.slotIndex and card.orderIndex must be valid for slotList.
    /// </summary>
    public void SetFirstTo(Card card)
    {
        SlotSiblingSetting();
        slotList[card.slotIndex].cardInfoList[card.orderIndex].transform.SetSiblingIndex(2);
    }

    /// <summary>
    /// Same as SetFirstTo but for one order index in every slot; each slot's cardInfoList needs
    /// more than index entries, or the indexer throws.
    /// </summary>
    public void SetSlotFirstTo(int index)
    {
        SlotSiblingSetting();

        for (int i = 0; i < slotList.Count; i++)
            slotList[i].cardInfoList[index].transform.SetSiblingIndex(2);
    }

    /// <summary>
    /// Calling SetAsFirstSibling in ascending order reverses the list in the hierarchy: for [a, b,
    /// c] the siblings end as c, b, a, so cardInfoList[0] is the last sibling and draws over the
    /// rest in uGUI.
    /// </summary>
    public void SlotSiblingSetting()
    {
        for (int i = 0; i < slotList.Count; i++)
            for (int o = 0; o < slotList[i].cardInfoList.Count; o++)
                slotList[i].cardInfoList[o].transform.SetAsFirstSibling();
    }


    /// <summary>
    /// Returns whether the topmost UI hit under the mouse is on the "Card" layer; an empty hit list
    /// gives false.
    /// </summary>
    public bool isPointerOnCard()
    {
        // Updates the shared event data with the current mouse position before each raycast.
        pointerEventData.position = Input.mousePosition;
        results = new List<RaycastResult>();

        rayCaster.Raycast(pointerEventData, results);


        //만약 타겟 레이어를 설정해줬다면 걸러낸다.
        if (results.Count != 0)
        {
            // Both branches return inside the first pass of this loop, so only results[0] is ever
            // tested.
            for (int i = 0; i < results.Count; i++)
            {
                //타겟 레이어가 있는 경우
                if (results[i].gameObject.layer == LayerMask.NameToLayer("Card"))
                    return true;
                // Any other topmost hit counts as not being on a card, even if a card lies beneath
                // it.
                return false;
            }
        }
        return false;
    }



    // 마우스가 카드 위에 있지 않으면 헬퍼들을 정리한다
    public void CardCheck()
    {
        // Repeats the isPointerOnCard raycast, but acts on the result instead of returning it.
        pointerEventData.position = Input.mousePosition;
        results = new List<RaycastResult>();

        rayCaster.Raycast(pointerEventData, results);

        //만약 타겟 레이어를 설정해줬다면 걸러낸다.
        if (results.Count != 0)
        {
            // Only the first result is inspected; the cardLayerMask field is not consulted.
            GameObject selectObj = results[0].gameObject;

            // Hovering a card keeps its helpers; any other top hit, or no hit at all, tears them
            // down.
            if (selectObj.layer == LayerMask.NameToLayer("Card"))
            {
            }
            else
                DestroyHelpers();
        }
        else
            DestroyHelpers();
    }

    /// <summary>
    /// Clears hover helpers in stages. The timeline mouse-over and log helpers always go; the slot
    /// helpers are kept while TimeManager reports slot work. The deck, card pack, passive and
    /// timeline helpers are cleared only in the scene named "Game".
    /// </summary>
    public void DestroyHelpers()
    {
        // The timeline mouse-over is reset only during battle and when a timeline exists.
        if (TimeManager.instance.timeline != null && instance.isBattleNow)
            TimeManager.instance.timeline.MouseOver(false, 0);

        DestoryTemp_Log();

        // Returning here leaves the slot helpers and every later group untouched during slot work.
        if (TimeManager.instance.isSlotWorkNow)
            return;

        DestroyTemp_Slot();

        // The deck editor, card pack and passive references may be absent outside the "Game"
        // scene, so they are skipped there.
        if (SceneManager.GetActiveScene().name != "Game")
            return;

        deckEdit.DestroyHelperTemp();
        DestroyTemp_CardPack();
        DestroyTemp_Passive();
        DestroyTemp_Timeline();
    }

    /// <summary>
    /// Prepares a battle. Character setup, environment, turn owner and HP bars run at once; the
    /// intro runs through nowFlow as: wait 0.8s, show the characters unless in testing mode,
    /// Setting_UI, wait 1.5s, then GiveTurnToPlayer.
    /// </summary>
    public void Setting() // 준비 : TimeManager로 이관
    {
        // TimeManager must be set up before nowFlow and timeline are used below.
        TimeManager.instance.Setting();

        TimeManager.instance.nowFlow.WaitFor(0.8f);

        // Testing mode skips showing the characters but keeps the rest of the queue.
        if (!tester.isTestingMode)
            TimeManager.instance.nowFlow.AddTask(MapManager.instance.Show_Character);

        TimeManager.instance.nowFlow.AddTask(Setting_UI);

        player.Setting();
        enemy.Setting();

        // Runs the environment transform of the area selected by the current node's groupIndex.
        MapManager.instance.areaList[MapManager.instance.nowNode.groupIndex].EnvironmentTransformWork();


        // Standard mode takes the first character from the timeline's isEnemyFirst flag; other
        // modes always start with the player.
        if (isStandard)
        {
            if (TimeManager.instance.timeline.isEnemyFirst)
                TimeManager.instance.nowCharacter = enemy;
            else
                TimeManager.instance.nowCharacter = player;
        }
        else
            TimeManager.instance.nowCharacter = player;

        // Time and HP displays are synced here, before the queued intro, so they are correct once
        // the bars animate in.
        TimeManager.instance.LeftTimeSync();
        HealthBarSync();

        TimeManager.instance.nowFlow.WaitFor(1.5f);
        // The turn is handed out only after the queued waits and UI tasks ahead of it have
        // finished.
        TimeManager.instance.nowFlow.AddTask(GiveTurnToPlayer);
    }


    /// <summary>
    /// Plays both HP bars' "Initialize" trigger and the timeline's "Timeline_In" trigger; queued by
    /// Setting.
    /// </summary>
    public void Setting_UI()
    {
        barHP_Player.anim.SetTrigger("Initialize");
        barHP_Enemy.anim.SetTrigger("Initialize");

        TimeManager.instance.timeline.anim.SetTrigger("Timeline_In");
    }

    void GiveTurnToPlayer()
    {
        // The else pairs with the inner if, so testing mode runs EnemyTest when isEnemyTestNow is
        // set and DeckTest otherwise; outside testing mode neither runs.
        if (tester.isTestingMode)
            if (tester.isEnemyTestNow)
                tester.EnemyTest();
            else
                tester.DeckTest();


        // 스탠다드 모드는 선공에 따라 턴
        if (instance.isStandard)
        {
            // Mirrors the turn owner chosen in Setting: standard mode follows isEnemyFirst, other
            // modes always start with the player.
            if (TimeManager.instance.timeline.isEnemyFirst)
                instance.GiveTurn(false);
            else
                instance.GiveTurn(true);
        }

        // 튜토리얼과 스토리 모드는 플레이어부터 턴
        else
            instance.GiveTurn(true);
    }

    /// <summary>
    /// Maps a side flag to its Character, in the same pattern as GetHealthBar and GetSlot.
    /// </summary>
    public Character GetCharacterFor(bool isPlayer)
    {
        if (isPlayer)
            return player;
        else
            return enemy;
    }

    /// <summary>
    /// Any character other than player, including null, yields player.
    /// </summary>
    public Character GetEnemyFor(Character character)
    {
        if (character == player)
            return enemy;
        else
            return player;
    }

    /// <summary>
    /// Gives the turn by queuing the other side's EndTurn: GiveTurn(true) queues enemy.EndTurn.
    /// Nothing is queued while either character is virtual.
    /// </summary>
    public void GiveTurn(bool toPlayer)
    {
        if (player.isVirtual)
            return;

        if (enemy.isVirtual)
            return;

        if (toPlayer)
            TimeManager.instance.nowFlow.AddTask(enemy.EndTurn);
        else
            TimeManager.instance.nowFlow.AddTask(player.EndTurn);
    }

    /// <summary>
    /// Returns the HP bar for the side flag, like GetCharacterFor.
    /// </summary>
    public Bar_HP GetHealthBar(bool _isPlayer)
    {
        if (_isPlayer)
            return barHP_Player;
        else
            return barHP_Enemy;
    }


    /// <summary>
    /// Refreshes both HP bars: text, shield, localized name and fill ratio.
    /// </summary>
    public void HealthBarSync()
    {
        // Uses TextMeshPro rich text to shrink the max part: health 30 of 50 becomes
        // "30<size=45>/50</size>".
        barHP_Player.healthText.text = player.health.ToString() + "<size=45>/" + player.healthMax.ToString() + "</size>";
        barHP_Enemy.healthText.text = enemy.health.ToString() + "<size=45>/" + enemy.healthMax.ToString() + "</size>";

        barHP_Player.shieldText.text = player.shield.ToString();
        barHP_Enemy.shieldText.text = enemy.shield.ToString();

        barHP_Player.nameTranslater.index = player.preset.nameIndex;
        barHP_Enemy.nameTranslater.index = enemy.preset.nameIndex;

        barHP_Player.nameTranslater.Sync();
        barHP_Enemy.nameTranslater.Sync();

        // Fill is health over max as floats, so 30 of 50 gives 0.6; a healthMax of 0 gives NaN or
        // infinity instead of an exception.
        barHP_Player.Sync((float)player.health / (float)player.healthMax);
        barHP_Enemy.Sync((float)enemy.health / (float)enemy.healthMax);
    }

    /// <summary>
    /// Copies the three paired status values of each character into the matching bar widgets;
    /// skipped while either character is virtual.
    /// </summary>
    public void StatusBarSync()
    {
        if (player.isVirtual)
            return;

        if (enemy.isVirtual)
            return;

        barHP_Player.charge_waste.Setting(player.charge_waste);
        barHP_Player.haste_slow.Setting(player.haste_slow);
        barHP_Player.strong_weak.Setting(player.strong_weak);

        barHP_Enemy.charge_waste.Setting(enemy.charge_waste);
        barHP_Enemy.haste_slow.Setting(enemy.haste_slow);
        barHP_Enemy.strong_weak.Setting(enemy.strong_weak);
    }

    /// <summary>
    /// Re-syncs player slots always and enemy slots only while an enemy exists.
    /// </summary>
    public void SlotSync()
    {
        for (int i = 0; i < slotList.Count; i++)
            slotList[i].Sync();

        if (enemy != null)
            for (int i = 0; i < slotList_Enemy.Count; i++)
                slotList_Enemy[i].Sync();
    }

    /// <summary>
    /// -1 is the "no slot" value and returns null; any other index must be in range for the chosen
    /// list.
    /// </summary>
    public Slot GetSlot(bool isPlayer, int slotIndex)
    {
        if (slotIndex == -1)
            return null;

        if (isPlayer)
            return slotList[slotIndex];
        else
            return slotList_Enemy[slotIndex];
    }

    /// <summary>
    /// Tells whether the chosen side has at least one slot of the given card type.
    /// </summary>
    public bool GetSlotExist(bool isPlayer, CardType cardType)
    {
        if (isPlayer)
            return slotList.Exists(a => a.cardType == cardType);
        else
            return slotList_Enemy.Exists(a => a.cardType == cardType);
    }

    /// <summary>
    /// Shows or hides every player slot helper, gives it the check type and card from selectInfo,
    /// and clears its mouse-over state.
    /// </summary>
    public void SetSlotCheckerTo(bool toTrue, SelectInfo selectInfo)
    {
        for (int i = 0; i < slotList.Count; i++)
        {
            slotList[i].slotHelper.gameObject.SetActive(toTrue);
            slotList[i].slotHelper.SlotCheckTypeTo(selectInfo.checkType, selectInfo.card);
            slotList[i].slotHelper.MouseOverTypeTo(SlotHelper.MouseOverType.Null);
        }
    }

    /// <summary>
    /// Starts a choice for one card effect. For a non-virtual player it blocks nowFlow and queues
    /// the SelectInfo. An Overpay card gets the prompt card with memory buttons; any other card
    /// gets the highlighted player slots.
    /// </summary>
    public void SelectSlot(SelectInfo selectInfo)
    {
        if (!player.isVirtual)
        {
            // WaitForFirst with an infinite duration holds the flow until SlotSelectWork removes
            // one task per queued choice.
            TimeManager.instance.nowFlow.isNoWait = false;
            TimeManager.instance.nowFlow.WaitForFirst(float.PositiveInfinity);

            isSlotSelectNow = true;

            // Choices queue in selectInfoList; SlotSelectWork always resolves from index 0.
            selectInfoList.Add(selectInfo);

            // Overpay choices are made through memory buttons on a prompt card instead of by
            // picking slots.
            if (selectInfo.card.CheckTag(CardTag.Overpay))
            {
                // A second Overpay choice while the prompt exists reuses it and only refreshes its
                // buttons.
                if (selectCardIns == null)
                {
                    selectCardIns = Instantiate(Resources.Load("Prefabs/Card") as GameObject);
                    selectCardIns.transform.SetParent(forwardFolder.transform);
                    selectCardIns.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 300, 0);
                    selectCardIns.transform.localScale = Vector3.one;

                    selectCardInfo = selectCardIns.GetComponent<CardInfo>();

                    // The prompt shows the main card of the first pending choice, which may differ
                    // from the selectInfo just added.
                    selectCardInfo.card = selectInfoList[0].card.mainCard;
                    selectCardInfo.type = CardInfo.CardInfoType.Help;

                    selectCardInfo.Sync();
                    selectCardInfo.cardHelper.TypeTo(CardHelper.CardHelperType.Tooltip);
                    selectCardInfo.MemoryButtonSync();
                }

                selectCardInfo.MemoryButtonSync();

                memoryEffect.SetActive(true);
                memoryAnim.SetTrigger("in");
            }
            else
            {
                // Non-Overpay choices light up the player's slots through SetSlotCheckerTo.
                selectSlotEffect.gameObject.SetActive(true);
                selectSlotAnim.SetTrigger("in");

                SetSlotCheckerTo(true, selectInfo);
            }
        }

        // AI-driven, enemy-owned and replayed choices resolve at once. With a virtual player,
        // nothing above queued the choice, so SlotSelectWork stops at its guard unless a selection
        // was already pending.
        if (selectInfo.card.owner.isAIMode || !selectInfo.card.owner.isPlayer || SaveLoadManager.instance.isLoading)
            instance.SlotSelectWork();
    }

    // 슬롯 선택 텍스트
    public void SelectSlotTextSync(SlotHelper.SlotSelectType selectType)
    {
        // Only SelectCard and SelectSlot change the text; other select types leave the previous
        // text in place.
        switch (selectType)
        {
            case SlotHelper.SlotSelectType.SelectCard:
                selectSlotText.text = "Select Card\n(Slot First Card Only)";
                break;
            case SlotHelper.SlotSelectType.SelectSlot:
                selectSlotText.text = "Select Slot";
                break;
        }
    }

    /// <summary>
    /// Applies a chosen Overpay line by index. A PayStack line is paid only if CheckPayAble allows
    /// it, taking overpayAmount from the main card's stack (5 with an amount of 2 leaves 3). Any
    /// other line is marked paid at once.
    /// </summary>
    void OverpaySelection(Card card, int index)
    {
        if (card.lineList[index].card.CheckTag(CardTag.PayStack))
        {
            if (card.lineList[index].card.CheckPayAble())
            {
                Debug.Log(card.lineList[index].card.amount);
                // The cost is taken from the main card's stack, not from the line's own card.
                card.mainCard.stack -= card.lineList[index].card.overpayAmount;
                card.lineList[index].card.selectInfo.isPaid = true;
            }
        }
        else
            card.lineList[index].card.selectInfo.isPaid = true;
    }

    /// <summary>
    /// Resolves pending choices from the front of selectInfoList. It replays saved input, counts
    /// the entries to settle together and releases their flow waits. It then records each choice,
    /// applies payments, closes the prompt and removes the settled entries.
    /// </summary>
    public void SlotSelectWork()
    {
        // Calls from SelectSlot with a virtual player, or with nothing pending, end here.
        if (!isSlotSelectNow)
            return;

        // player : -1선택, 1선택 > 바인드, 항상 -1 저장
        if (player.isTurn && SaveLoadManager.instance.pressedList_PlayerSelect.Count != 0)
            if (selectInfoList[0].card.owner.isPlayer)
            {
                // During replay the next recorded player choice is consumed; -1 means no slot was
                // picked, and an Overpay entry treats the value as a line index for
                // OverpaySelection.
                if (SaveLoadManager.instance.pressedList_PlayerSelect[0] != -1)
                {
                    selectInfoList[0].selectedSlot = instance.GetSlot(true, SaveLoadManager.instance.pressedList_PlayerSelect[0]);
                    if (selectInfoList[0].selectType == SlotHelper.SlotSelectType.Overpay)
                        OverpaySelection(selectInfoList[0].card.mainCard, SaveLoadManager.instance.pressedList_PlayerSelect[0]);
                }

                // Each recorded value is removed once used, so replay advances through the list in
                // order.
                SaveLoadManager.instance.pressedList_PlayerSelect.RemoveAt(0);
            }

        // enemy
        if (enemy.isTurn && SaveLoadManager.instance.pressedList_EnemySelect.Count != 0)
            if (!selectInfoList[0].card.owner.isPlayer)
            {
                // The enemy's recorded choices are consumed the same way, only while it is the
                // enemy's turn and the first pending choice is not the player's.
                if (SaveLoadManager.instance.pressedList_EnemySelect[0] != -1)
                {
                    selectInfoList[0].selectedSlot = instance.GetSlot(true, SaveLoadManager.instance.pressedList_EnemySelect[0]);
                    if (selectInfoList[0].selectType == SlotHelper.SlotSelectType.Overpay)
                        OverpaySelection(selectInfoList[0].card.mainCard, SaveLoadManager.instance.pressedList_EnemySelect[0]);
                }

                SaveLoadManager.instance.pressedList_EnemySelect.RemoveAt(0);
            }

        // Despite its name, this holds the last index to settle, not a count.
        int slotCardCount = 0;

        // It is the highest index whose entry shares entry 0's main card and select type, so [A,
        // A, B] gives 1 and [A, B, A] gives 2, settling all three. While loading it stays 0.
        if (!SaveLoadManager.instance.isLoading)
            for (int i = 0; i < selectInfoList.Count; i++)
                if (selectInfoList[i].card.mainCard == selectInfoList[0].card.mainCard)
                    if (selectInfoList[i].selectType == selectInfoList[0].selectType)
                        slotCardCount = i;


        // Removes slotCardCount + 1 flow tasks, one for each infinite wait that SelectSlot queued
        // for these entries.
        if (!player.isVirtual)
            for (int i = slotCardCount; i > -1; i--)
                TimeManager.instance.nowFlow.RemoveNowTask();

        // Recording runs before the payment loop sets isPaid for AI-paid entries, so AI payments
        // are recognized through isAIPaid and CheckPayAble instead.
        if (!player.isVirtual)
            for (int i = 0; i < slotCardCount + 1; i++)
            {
                // Records each choice so a load can replay it: paid entries store the index of
                // their line, slot-select entries the slot index, others -1. A slot-select entry's
                // card is the SelectSlot effect's target; the tag is on that effect.
                if (selectInfoList[i].isPaid || (selectInfoList[i].card.isAIPaid && selectInfoList[i].card.CheckPayAble()))
                    SaveLoadManager.instance.SavePressed(selectInfoList[i].card.owner.isPlayer, true, selectInfoList[i].card.mainCard.lineList.FindIndex(a => a.card == selectInfoList[i].card));
                else if (selectInfoList[i].card.mainCard.cardList.Exists(a => a.CheckTag(CardTag.SelectSlot) && a.DownCast<SelectSlot>()?.targetCard == selectInfoList[i].card))
                    SaveLoadManager.instance.SavePressed(selectInfoList[i].card.owner.isPlayer, true, selectInfoList[i].selectedSlot.index);
                else
                    SaveLoadManager.instance.SavePressed(selectInfoList[i].card.owner.isPlayer, true, -1);
            }

        // Settles payments from the highest index down; non-Overpay entries only hide the slot
        // helpers.
        for (int i = slotCardCount; i > -1; i--)
        {
            // Time, stack and HP payments are checked independently, so a card with several pay
            // tags pays each one.
            if (selectInfoList[i].card.CheckTag(CardTag.Overpay))
            {
                // 지.불 : 카드지불
                if (selectInfoList[i].isPaid || (selectInfoList[i].card.isAIPaid && selectInfoList[i].card.CheckPayAble()))
                {
                    // 시간 폐품 모드였으면 TimePoint - 1
                    if (selectInfoList[i].card.CheckTag(CardTag.PayTime))
                    {
                        // 가상으로 시간 바꾸기
                        if (player.isVirtual)
                            TimeManager.instance.TimeWork_Remove(selectInfoList[i].card);
                        else
                            TimeManager.instance.RemoveTime(selectInfoList[i].card);

                        // AI time payments are marked paid here because no button press did it.
                        if (selectInfoList[i].card.isAIPaid)
                            selectInfoList[i].isPaid = true;
                    }

                    // 스택 폐품 모드였으면 스택 지불
                    if (selectInfoList[i].card.CheckTag(CardTag.PayStack) && (selectInfoList[i].card.isAIPaid && selectInfoList[i].card.CheckPayAble()))
                    {
                        // Only the AI path deducts the stack here; a player's PayStack payment
                        // goes through OverpaySelection.
                        selectInfoList[i].card.mainCard.stack -= selectInfoList[i].card.overpayAmount;
                        selectInfoList[i].isPaid = true;
                    }

                    // 체력 지불 모드
                    if (selectInfoList[i].card.CheckTag(CardTag.PayHP) && selectInfoList[i].card.CheckTag(CardTag.PayHP))
                    {
                        // HP payment deals a fixed 5 damage to the card's owner with no source
                        // character.
                        selectInfoList[i].card.owner.TakeDamage(null, 5);
                        selectInfoList[i].isPaid = true;
                    }
                }
            }
            else
                SetSlotCheckerTo(false, new SelectInfo());

        }

        // 1장 처리하고 넘어가게 끄긔
        if (!player.isVirtual)
        {
            // check off
            if (selectInfoList[0].card.CheckTag(CardTag.Overpay))
            {
                // Entry 0 decides which prompt closes, so a batch is assumed to share the first
                // entry's kind, as slotCardCount selects.
                memoryEffect.SetActive(false);
                memoryAnim.SetTrigger("out");
                selectCardInfo.cardHelper.DestroyTemp();
                Destroy(selectCardIns);
                selectCardInfo = null;
                selectCardIns = null;
            }
            else
            {
                selectSlotEffect.SetActive(false);
                selectSlotAnim.SetTrigger("out");
            }

            // Removing from the highest index down keeps the lower indices valid; paid entries run
            // AfterCast just before removal.
            for (int i = slotCardCount; i > -1; i--)
            {
                if (selectInfoList[i].isPaid)
                    selectInfoList[i].card.AfterCast();

                selectInfoList.RemoveAt(i);
            }

            // The selection mode ends only when no choices remain, so later queued choices keep it
            // active.
            if (selectInfoList.Count == 0)
                isSlotSelectNow = false;
        }
    }




    #region 덱 토글
    /// <summary>
    /// Closes whichever of inventory and mini deck is open, without the "cancel" situation trigger.
    /// </summary>
    public void CloseInventoryDeck()
    {
        if (isInventoryOpen)
            CloseInventroy();

        if (isDeckOpen_Mini)
            CloseDeck();
    }

    /// <summary>
    /// Flags the deck edit button for new cards; OpenDeck and closing the full deck editor clear
    /// it.
    /// </summary>
    public void SetNewCardAnim()
    {
        deckEditButtonAnim.SetBool("isNewCard", true);
    }

    /// <summary>
    /// Opening the mini deck clears the new-card flag, enlarges the slot folder and re-syncs the
    /// slots for display.
    /// </summary>
    private void OpenDeck()
    {
        deckEditButtonAnim.SetBool("isNewCard", false);

        isDeckOpen_Mini = true;

        SituationManager.instance.nowSituationInfo.anim.SetTrigger("deck");

        instance.slotAnim.SetTrigger("SlotFolder_SmallToBig");

        SlotSync();
    }

    /// <summary>
    /// Shrinks the slot folder without touching the situation animation; callers that need "cancel"
    /// trigger it themselves.
    /// </summary>
    private void CloseDeck()
    {
        isDeckOpen_Mini = false;

        instance.slotAnim.SetTrigger("SlotFolder_BigToSmall");
    }

    /// <summary>
    /// Closes the inventory first so the two panels never stay open together, then toggles the mini
    /// deck.
    /// </summary>
    public void DeckButtonWork()
    {
        // The inventory closes here without a "cancel" trigger, so only the "deck" trigger plays
        // for the switch.
        if (isInventoryOpen)
            CloseInventroy();

        // "cancel" is triggered only when the button closes the panel it belongs to.
        if (isDeckOpen_Mini)
        {
            SituationManager.instance.nowSituationInfo.anim.SetTrigger("cancel");
            CloseDeck();
        }
        else
            OpenDeck();
    }


    /// <summary>
    /// Opens the left half of the deck editor as an inventory view.
    /// </summary>
    private void OpenInventory()
    {
        isInventoryOpen = true;

        // The editor object is activated before Setting so its setup runs on an active object.
        deckEdit.gameObject.SetActive(true);

        SituationManager.instance.nowSituationInfo.anim.SetTrigger("inventory");

        deckEditAnim.SetTrigger("DeckEdit_LeftOnly_In");

        // Both "all" toggles run after setup; CloseInventroy runs them again on close.
        deckEdit.Setting();
        deckEdit.allToggle_CardType.ToggleWork();
        deckEdit.allToggle_Tier.ToggleWork();
    }

    /// <summary>
    /// Slides the inventory out; deckEdit is not deactivated here.
    /// </summary>
    private void CloseInventroy()
    {
        isInventoryOpen = false;
        deckEditAnim.SetTrigger("DeckEdit_LeftOnly_Out");

        deckEdit.allToggle_CardType.ToggleWork();
        deckEdit.allToggle_Tier.ToggleWork();
    }

    /// <summary>
    /// Mirror of DeckButtonWork with the roles of deck and inventory swapped.
    /// </summary>
    public void InventoryButtonWork()
    {
        // The mini deck closes without "cancel", so only the "inventory" trigger plays for the
        // switch.
        if (isDeckOpen_Mini)
            CloseDeck();

        if (isInventoryOpen)
        {
            SituationManager.instance.nowSituationInfo.anim.SetTrigger("cancel");
            CloseInventroy();
        }
        else
            OpenInventory();
    }

    #endregion

    /// <summary>
    /// Opens or closes the full deck editor. Opening runs editor setup and hides the settings
    /// button; closing rebuilds the player's slots, restores the settings button and clears the
    /// new-card flag.
    /// </summary>
    public void DeckEditButton(bool toDeckEdit)
    {
        // The tutorial shows only while it is not done and achievementList[0] is false; only that
        // path marks it done, so with the achievement set the check repeats on every call.
        if (!SaveLoadManager.instance.isTutorialDone_DeckEdit)
            if (!SaveLoadManager.instance.achievementList[0])
            {
                instance.tutorial_DeckEdit.SetActive(true);
                SaveLoadManager.instance.isTutorialDone_DeckEdit = true;
            }

        // Activated in both directions so the out animation can play on close.
        deckEdit.gameObject.SetActive(true);

        // Editor setup must run before the "all" toggles in the second block below.
        if (toDeckEdit)
        {
            deckEdit.Setting();
            settingButton.SetActive(false);
        }
        else
        {
            // Closing the editor rebuilds the player's slots from the edited deck state.
            player.SlotSetting_Player();
            settingButton.SetActive(true);
        }

        // The open state and animation are set after setup, in a second branch on the same flag.
        if (toDeckEdit)
        {
            isDeckOpen_Full = true;
            deckEditAnim.SetTrigger("DeckEdit_In");
            deckEdit.allToggle_CardType.ToggleWork();
            deckEdit.allToggle_Tier.ToggleWork();
        }
        else
        {
            isDeckOpen_Full = false;
            deckEditAnim.SetTrigger("DeckEdit_Out");
            deckEditButtonAnim.SetBool("isNewCard", false);
        }
    }

    /// <summary>
    /// Clears every player slot's temp helper and forgets the most recent hovered card info.
    /// </summary>
    public void DestroyTemp_Slot()
    {
        for (int i = 0; i < slotList.Count; i++)
            slotList[i].DestroyTemp();

        // recentCardInfo is reset with the slot helpers, so the next hover starts fresh.
        instance.recentCardInfo = null;
    }

    /// <summary>
    /// Clears the helper of every card shown in the card pack.
    /// </summary>
    public void DestroyTemp_CardPack()
    {
        for (int i = 0; i < cardPack.cardInfoList.Count; i++)
            cardPack.cardInfoList[i].cardHelper.DestroyTemp();
    }

    /// <summary>
    /// Clears the temp helpers of both sides' passive infos held by ConditionManager.
    /// </summary>
    public void DestroyTemp_Passive()
    {
        for (int i = 0; i < ConditionManager.instance.passiveInfoList_Player.Count; i++)
            ConditionManager.instance.passiveInfoList_Player[i].DestroyTemp();

        for (int i = 0; i < ConditionManager.instance.passiveInfoList_Enemy.Count; i++)
            ConditionManager.instance.passiveInfoList_Enemy[i].DestroyTemp();
    }

    /// <summary>
    /// Clears every timeline block helper, the same list that the Tab handler searches.
    /// </summary>
    public void DestroyTemp_Timeline()
    {
        for (int i = 0; i < TimeManager.instance.timeline.secondBlockHelperList.Count; i++)
            TimeManager.instance.timeline.secondBlockHelperList[i].DestroyTemp();
    }

    /// <summary>
    /// The log may be absent, in which case there is nothing to clear.
    /// </summary>
    public void DestoryTemp_Log()
    {
        if (log == null)
            return;

        for (int i = 0; i < log.blockList.Count; i++)
            log.blockList[i].DestroyTemp();
    }

    /// <summary>
    /// Button hooks that only show or hide their panels.
    /// </summary>
    public void TutorialButton_Battle(bool toTrue)
    {
        tutorial_Battle.SetActive(toTrue);
    }

    public void TutorialButton_DeckEdit(bool toTrue)
    {
        tutorial_DeckEdit.SetActive(toTrue);
    }

    public void PauseButton(bool toPause)
    {
        pauseMenu.SetActive(toPause);
    }

    /// <summary>
    /// Retries training by tearing the stage down, hiding the game over and training panels, and
    /// building the stage again; teardown must come before the new setup.
    /// </summary>
    public void TrainingRetryButton()
    {
        // Destroying first keeps the old stage's objects out of the rebuilt one.
        MapManager.instance.Destroy_Stage();
        gameOver_Training.SetActive(false);

        trainingEdit.gameObject.SetActive(false);

        MapManager.instance.Setting_Stage();
    }

    /// <summary>
    /// Mutes sound and drops the preset before loading the "Main" scene.
    /// </summary>
    public void ToMainSceneButton()
    {
        SoundManager.instance.ToMute();
        SaveLoadManager.instance.DestroyPreset();
        SceneManager.LoadScene("Main");
    }

    /// <summary>
    /// Toggles the map; training mode ignores the request entirely.
    /// </summary>
    public void MapButton()
    {
        if (SaveLoadManager.instance.isTraining)
            return;

        if (isMapOpen)
            MapManager.instance.Hide_Map();
        else
            MapManager.instance.Show_Map(true);

        // The flag flips after the show or hide call, so those calls see the old state.
        isMapOpen = !isMapOpen;
    }


    // HP, 팩 레벨, 맵
    public void StatusSync()
    {
        // Standard mode shows the AI level 1-based (aiLevel 0 reads "AI 1"). The map level's int
        // value is added to 142 to pick its translation, so an int value of 2 reads translation
        // 144.
        if (instance.isStandard)
            text_nowMap.text = SaveLoadManager.instance.GetTranslation(162) + " - AI "
                + (SaveLoadManager.instance.aiLevel + 1) + " - " + SaveLoadManager.instance.GetTranslation((142 + (int)MapManager.instance.nowMap.mapLevel));
        else
            text_nowMap.text = SaveLoadManager.instance.GetTranslation(161) + " - " + SaveLoadManager.instance.GetTranslation((142 + (int)MapManager.instance.nowMap.mapLevel));

        // Displayed max HP is the preset's maxHP plus the map's accumulated hpBouns.
        text_HP.text = (player.preset.maxHP + MapManager.instance.hpBouns).ToString();
        text_PackLevel.text = cardPack.level.ToString();

        // The pack bar's x scale is level over maxCard times 4: level 6 with maxCard 3 gives 0.5.
        image_PackLevel.transform.localScale = new Vector3((float)cardPack.level / (cardPack.maxCard * 4), 1, 1);
    }

    // 4. 게임오버
    public void StatusSync_StoryGameOver() // HP, 팩 레벨
    {
        // Shows the same HP and pack level values as StatusSync on the story game over panel.
        gameOver_HP.text = (player.preset.maxHP + MapManager.instance.hpBouns).ToString();
        gameOver_PackLevel.text = cardPack.level.ToString();

        // Uses the same level over maxCard times 4 scale as StatusSync.
        GameOver_PackLevelImage.transform.localScale = new Vector3((float)cardPack.level / (cardPack.maxCard * 4), 1, 1);
    }

    /// <summary>
    /// Plays the HP change animation with a signed amount and refreshes the status texts.
    /// </summary>
    public void SetStatusAnim_HP(int amount)
    {
        BezierHP();

        statusAnim_Sub.SetTrigger("HPChanged");

        // Zero and positive amounts get an explicit plus: 3 becomes "+3", 0 "+0", -2 "-2".
        if (amount >= 0)
            text_HPChange.text = "+" + amount;
        else
            text_HPChange.text = amount.ToString();

        StatusSync();
    }

    /// <summary>
    /// Draws the reward line effect from the current map node to the HP text; with no current node
    /// it draws nothing.
    /// </summary>
    void BezierHP()
    {
        // No node means no source point for the effect.
        if (MapManager.instance.nowNode == null)
            return;

        EffectManager.instance.BezierEffect(MapManager.instance.nowNode.gameObject, instance.text_HP.gameObject, EffectNameEnum.Effect_37_MapRewardLineEffect);
    }

    /// <summary>
    /// Training mode never shows the character status panel.
    /// </summary>
    public void SetStatusAnim(bool toTrue)
    {
        if (SaveLoadManager.instance.isTraining)
            return;

        if (toTrue)
        {
            // The opposite trigger is reset because an Animator trigger stays set until consumed,
            // and a leftover one would run the panel back the other way.
            instance.statusAnim.ResetTrigger("CharacterStatus_Out");
            instance.statusAnim.SetTrigger("CharacterStatus_In");
        }
        else
        {
            instance.statusAnim.ResetTrigger("CharacterStatus_In");
            instance.statusAnim.SetTrigger("CharacterStatus_Out");
        }
    }

    /// <summary>
    /// Card pack version of SetStatusAnim_HP; the change text always gets a plus sign.
    /// </summary>
    public void SetStatusAnim_CardPack(int amount)
    {
        BezierCardPack();

        statusAnim_Sub.SetTrigger("CardPackChanged");

        // Unlike the HP change text, no sign check is made here.
        text_PackLevelChange.text = "+" + amount;

        StatusSync();
    }

    /// <summary>
    /// Same effect as BezierHP, aimed at the pack level text.
    /// </summary>
    void BezierCardPack()
    {
        if (MapManager.instance.nowNode == null)
            return;

        EffectManager.instance.BezierEffect(MapManager.instance.nowNode.gameObject, instance.text_PackLevel.gameObject, EffectNameEnum.Effect_37_MapRewardLineEffect);
    }

    /// <summary>
    /// Switches to the character camera only when the general camera is active, then focuses right
    /// for the player and left for the enemy.
    /// </summary>
    public void CamToCharacter(bool isPlayer)
    {
        // On a second call the character camera is already active, so only the focus trigger
        // changes.
        if (camera_General.gameObject.activeSelf)
        {
            camera_General.gameObject.SetActive(false);
            camera_Character.gameObject.SetActive(true);
        }

        // The player maps to "Focus_Right" and the enemy to "Focus_Left".
        if (isPlayer)
            cameraAnim_Character.SetTrigger("Focus_Right");
        else
            cameraAnim_Character.SetTrigger("Focus_Left");
    }

    /// <summary>
    /// Restores the general camera and turns the character camera off.
    /// </summary>
    public void CamToGeneral()
    {
        camera_General.gameObject.SetActive(true);
        camera_Character.gameObject.SetActive(false);
    }
}
