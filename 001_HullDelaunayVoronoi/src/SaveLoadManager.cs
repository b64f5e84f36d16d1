/*
 * Keeps one persistent manager for game options, profile progress and the current run's state, and
 * moves them between memory and two stores. FileBasedPrefs holds options and long-lived progress:
 * achievements, training, cleared AI levels, story clears, opened presets and play time.
 * PlayerPrefs holds the run in progress. Awake writes first-run defaults once, then loads the
 * profile and options. StorySync turns storyLevel and isStandard into the unlock_ flags. During a
 * run, the Save methods append node visits and button presses as indexed keys with running counts,
 * Load rebuilds the lists from those counts, and several run writes return early while isLoading
 * or isTraining is set.
 */
using Amazon;
using Amazon.CognitoIdentity;
using Amazon.CognitoSync;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using term = System.Tuple<string, string, string>;

public class SaveLoadManager : MonoBehaviour
{
    /// <summary>
    /// While true, SaveNodeVisit, SavePackLevel, SaveHPBonus, SaveCard and SavePressed return
    /// early. LoadingDone clears it once pressedList_Player and pressedList_Enemy are both empty.
    /// </summary>
    public bool isLoading;
    
    /// <summary>
    /// While true, SaveMap and the node, pack, HP, card and press saves return early, so a training
    /// game writes none of that run state.
    /// </summary>
    public bool isTraining;

    /// <summary>
    /// Set by the first Awake; any later copy destroys its own GameObject and leaves this reference
    /// unchanged.
    /// </summary>
    public static SaveLoadManager instance;

    public enum LanguageEnum { English, Korean, Simplified }

    /// <summary>
    /// Read by StorySync, where 0, 1, 2, 3 and 4 map to unlockLevel 0, 1, 3, 6 and 10. SaveMap
    /// writes it and Load restores it.
    /// </summary>
    public int storyLevel;

    /// <summary>
    /// Compared cumulatively in StorySync: every block whose threshold is at or below this value
    /// sets its flags.
    /// </summary>
    public int unlockLevel;

    public bool unlock_Dos;
    public bool unlock_Null;

    public bool unlock_duelColor;
    public bool unlock_A3;
    public bool unlock_D3;

    public bool unlock_changeCard;
    public bool unlock_slotSelect;
    public bool unlock_revert;
    public bool unlock_colorless;
    public bool unlock_cardPackSeal;

    public bool unlock_2line;
    public bool unlock_enemyFirst;
    public bool unlock_areaEffect;
    public bool unlock_overpay;
    public bool unlock_memory;

    public bool unlock_3line;

    /// <summary>
    /// Card types allowed by the active card-type seal, which replaces this list with a copy of its
    /// own. DestroyPreset and the seal's DestroyWork empty it.
    /// </summary>
    public List<CardType> ableCardTypeList;


    public bool isLong;

    /// <summary>
    /// Selects the column GetTranslation reads; kept equal to languageIndex cast to the enum.
    /// </summary>
    public LanguageEnum language;

    public List<TMP_FontAsset> fontList;
    public List<Font> fontList_font;

    public Preset preset;

    public Font nanum;

    public TMP_FontAsset hammerSmith;

    public CardData cardData;
    public SlotData slotData;

    [Header("Main Scene Selected ======================================================================")]
    public MapNameEnum startMap;

    /// <summary>
    /// DestroyPreset destroys these objects from last to first and then empties the list.
    /// </summary>
    public List<GameObject> presetFolderList = new List<GameObject>();

    public TranslationSheet_Original translationSheet_Original;

    public PresetNameEnum presetEnum_MainSceneSelected;
    public int isStandard_MainSceneSelected;
    public int storyLevel_MainSceneSelected;
    public int aiLevel_MainSceneSelected;

    [Header("Save-Player======================================================================")]
    public int packSaved;

    public int storyCleared;

    /// <summary>
    /// Loaded from the 'linkPassword' FileBasedPrefs key by Load_Steam and written back by
    /// SetPassword_Steam.
    /// </summary>
    public string steamPassword;

    /// <summary>
    /// Total seconds read from 'PlayTime' at load. SaveTime adds to the stored value but does not
    /// update this field.
    /// </summary>
    public float playTime;

    public float bgm;
    public float sfx;
    /// <summary>
    /// Ranges from 0 to 5; SetResoulution maps each value to a size and screen mode.
    /// </summary>
    public int resolutionIndex;
    public int languageIndex;
    /// <summary>
    /// Ranges from 0 to 5; SetQuality maps it in reverse to Unity quality levels.
    /// </summary>
    public int qualityIndex;

    [Header("Save============================================================================")]
    public int isStoryDie;

    /// <summary>
    /// Int flag read by StorySync: 0 follows storyLevel, and any other value gives unlockLevel 10.
    /// </summary>
    public int isStandard;

    /// <summary>
    /// Awake reads this from PlayerPrefs before anything else in the run is loaded; SaveMap writes
    /// it.
    /// </summary>
    public int seed;

    public int nodeIndex;
    public int mapIndex;

    public int presetIndex;

    public int dayPassed;

    /// <summary>
    /// Saved under the key 'hpBonus', so the field name and the key are spelled differently.
    /// </summary>
    public int hpBouns;

    public int cardPackBonus;

    public PresetNameEnum presetEnum;

    public int aiLevel;

    /// <summary>
    /// Each count is the number of entries written so far in one PlayerPrefs log. It is also stored
    /// under a short key such as count_P, and it bounds the matching read loop in Load.
    /// </summary>
    public int count_Player;
    public int count_Enemy;
    public int count_PlayerSelect;
    public int count_EnemySelect;
    public int count_VisitDone;

    public int count_CardInventory;
    public int count_CardSlot;
    public int count_Slot;

    public int eliteKill;


    public bool isTutorialDone_Battle;
    public bool isTutorialDone_DeckEdit;

    [Header("Loaded-Player======================================================================")]
    public List<bool> achievementList = new List<bool>();

    /// <summary>
    /// Like achievementList, this list is filled by index only, so its size must be set before
    /// Load_Steam runs.
    /// </summary>
    public List<bool> trainingList = new List<bool>();

    /// <summary>
    /// Each entry stores the highest cleared AI level plus one, so 0 means none has been cleared.
    /// </summary>
    public List<int> clearedAILevelList = new List<int>();

    [Header("Loaded=========================================================================")]
    public List<int> standardMapList = new List<int>();
    public List<EnemyNameEnum> standardBossList = new List<EnemyNameEnum>();

    /// <summary>
    /// Press logs restored by Load from the P_, E_, PS_ and ES_ keys. LoadingDone checks the player
    /// and enemy logs to end loading.
    /// </summary>
    public List<int> pressedList_Player = new List<int>();
    public List<int> pressedList_Enemy = new List<int>();
    public List<int> pressedList_PlayerSelect = new List<int>();
    public List<int> pressedList_EnemySelect = new List<int>();

    public List<CardData> cardDataList_Inventory = new List<CardData>();
    public List<CardData> cardDataList_Slot = new List<CardData>();
    public List<SlotData> slotDataList = new List<SlotData>();

    /// <summary>
    /// Filled only by Load; SaveVisitDone writes the key but does not add to this list.
    /// </summary>
    public List<int> visitDoneList = new List<int>();

    /// <summary>
    /// Order matters here. The duplicate check runs first so a second copy touches no storage.
    /// SetDefault runs before the loads so that first-run defaults are what LoadOption_Steam reads.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        SetDefault();

        seed = PlayerPrefs.GetInt("seed");

        

        
        

        Load_Steam();
        LoadOption_Steam();

        // Kept across scene loads so the loaded profile and options survive scene changes.
        DontDestroyOnLoad(gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Calls the main scene settings' Sync only when a MainSceneManager exists.
        if (MainSceneManager.instance != null)
        {
            MainSceneManager.instance.setting.Sync();
        }
        

        // In testing mode, StorySync runs at start so the unlock flags reflect the current
        // storyLevel and isStandard.
        if (GameSceneManager.instance.tester != null)
        {
            if (GameSceneManager.instance.tester.isTestingMode)
            {
                StorySync();
            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // The J key triggers the same play-time save as quitting.
        if (Input.GetKeyDown(KeyCode.J))
        {
            SaveTime();
        }
    }

    private void OnApplicationQuit()
    {
        SaveTime();
    }

    /// <summary>
    /// Adds Time.time, the seconds since the application started, to the stored PlayTime total. For
    /// example, 120 stored plus 30 gives 150.
    /// </summary>
    public void SaveTime()
    {
        float playTimeLoad = FileBasedPrefs.GetFloat("PlayTime", 0);
        playTimeLoad += Time.time;
        FileBasedPrefs.SetFloat("PlayTime", playTimeLoad);
    }

    public void DestroyPreset()
    {
        // Entries are destroyed from the end of the list. The preset and presetEnum reset happens
        // only when there was something to destroy, while ableCardTypeList is emptied on every
        // call.
        if (presetFolderList.Count != 0)
        {
            for (int i = presetFolderList.Count - 1; i > -1; i--)
            {
                Destroy(presetFolderList[i].gameObject);
            }
            preset = null;
            presetEnum = PresetNameEnum.Null;
            presetFolderList.Clear();
        }

        ableCardTypeList.Clear();
    }

    /// <summary>
    /// Runs once per profile, because the 'SetDefault' flag makes later calls return at once and
    /// user changes are not overwritten. It opens the three default presets and stores volume 1, a
    /// language and resolution index 4, which SetResoulution maps to 1920x1080 windowed. Quality is
    /// not written, so LoadOption_Steam reads 0, which SetQuality maps to level 5.
    /// </summary>
    public void SetDefault()
    {
        if (FileBasedPrefs.GetBool("SetDefault", false)) return;
        FileBasedPrefs.SetBool("SetDefault", true);

        SavePresetOpen_Steam(PresetNameEnum.Preset_0_EinsDefault);
        SavePresetOpen_Steam(PresetNameEnum.Preset_6_DosDefault);
        SavePresetOpen_Steam(PresetNameEnum.Preset_12_NullDefault);



        FileBasedPrefs.SetFloat("bgm", 1f);
        FileBasedPrefs.SetFloat("sfx", 1f);

        // Korean gets index 1. English and every other system language fall back to index 0, so
        // index 2 is never chosen here.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                FileBasedPrefs.SetInt("languageIndex", 0);
                break;

            case SystemLanguage.Korean:
                FileBasedPrefs.SetInt("languageIndex", 1);
                break;

            default:
                FileBasedPrefs.SetInt("languageIndex", 0);
                break;
        }

        FileBasedPrefs.SetInt("resolutionIndex", 4);


    }

    /// <summary>
    /// The volume setters and SetLanguage only change fields; nothing reaches storage until
    /// SaveOption_Steam.
    /// </summary>
    public void SetBGM(float amount)
    {
        bgm = amount;
    }

    public void SetSFX(float amount)
    {
        sfx = amount;
    }

    public void SetLanguage(int index)
    {
        // Values outside 0 to 2 produce an enum value that GetTranslation does not match, so it
        // returns an empty string.
        language = (LanguageEnum)index;
        languageIndex = index;
    }

    /// <summary>
    /// Indices 0 to 2 are full screen and 3 to 5 are windowed, each trio at 1280x720, 1920x1080 and
    /// 2560x1440. Any other value is stored but changes nothing.
    /// </summary>
    public void SetResoulution(int index)
    {
        resolutionIndex = index;
        switch (resolutionIndex)
        {
            case 0:
                Screen.SetResolution(1280, 720, true);
                break;

            case 1:
                Screen.SetResolution(1920, 1080, true);
                break;

            case 2:
                Screen.SetResolution(2560, 1440, true);
                break;

            case 3:
                Screen.SetResolution(1280, 720, false);
                break;

            case 4:
                Screen.SetResolution(1920, 1080, false);
                break;

            case 5:
                Screen.SetResolution(2560, 1440, false);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Unity level equals 5 minus index, so index 0 sets level 5 and index 5 sets level 0.
    /// Out-of-range indices are stored without effect.
    /// </summary>
    public void SetQuality(int index)
    {
        qualityIndex = index;
        switch (qualityIndex)
        {
            case 0:
                QualitySettings.SetQualityLevel(5);
                break;

            case 1:
                QualitySettings.SetQualityLevel(4);
                break;

            case 2:
                QualitySettings.SetQualityLevel(3);
                break;

            case 3:
                QualitySettings.SetQualityLevel(2);
                break;

            case 4:
                QualitySettings.SetQualityLevel(1);
                break;

            case 5:
                QualitySettings.SetQualityLevel(0);
                break;

            default:
                break;
        }
    }

    public void SaveOption_Steam()
    {
        FileBasedPrefs.SetFloat("bgm", bgm);
        FileBasedPrefs.SetFloat("sfx", sfx);
        // Writes the language enum rather than languageIndex; SetLanguage keeps the two equal.
        FileBasedPrefs.SetInt("languageIndex", (int)language);
        FileBasedPrefs.SetInt("resolutionIndex", resolutionIndex);
        FileBasedPrefs.SetInt("qualityIndex", qualityIndex);
    }

    /// <summary>
    /// Only reads values into fields; resolution and quality are not applied here. Missing volume
    /// keys read as 0, but SetDefault has already written 1 on the first run.
    /// </summary>
    public void LoadOption_Steam()
    {
        playTime = FileBasedPrefs.GetFloat("PlayTime", 0);
        sfx = FileBasedPrefs.GetFloat("sfx", 0);
        bgm = FileBasedPrefs.GetFloat("bgm", 0);

        languageIndex = FileBasedPrefs.GetInt("languageIndex", 0);
        language = (LanguageEnum)languageIndex;

        resolutionIndex = FileBasedPrefs.GetInt("resolutionIndex", 0);

        qualityIndex = FileBasedPrefs.GetInt("qualityIndex", 0);
    }

    public void SyncOption()
    {

    }

    /// <summary>
    /// Marks story level 4 cleared and every entry in achievementList as earned, both in memory and
    /// in FileBasedPrefs, then recomputes the unlocks.
    /// </summary>
    public void StoryClear()
    {
        storyCleared = 4;
        FileBasedPrefs.SetInt("storyCleared", 4);

        for (int i = 0; i < achievementList.Count; i++)
        {
            achievementList[i] = true;
            FileBasedPrefs.SetBool("achievement_" + i.ToString(), true);
        }



        StorySync();
    }

    /// <summary>
    /// Wipes both the run store and the profile store, including the 'SetDefault' flag, so the next
    /// Awake writes the defaults again.
    /// </summary>
    public void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
        FileBasedPrefs.DeleteAll();
    }

    public void DeleteAll_PlayerPref()
    {
        // Only the exact string 'True' counts as verified. It is captured before the wipe and put
        // back afterwards.
        bool isVerified = false;

        if (AmazonManager.instance.playerInfoDataset.Get("Verified") == "True")
        {
            isVerified = true;
        }

        PlayerPrefs.DeleteAll();

        if (isVerified)
        {
            AmazonManager.instance.playerInfoDataset.Put("Verified", "True");
        }
    }


    /// <summary>
    /// Clears the unlock flags, derives unlockLevel, then applies the thresholds cumulatively.
    /// Example: storyLevel 2 gives unlockLevel 3, so the level-1 and level-3 blocks set duelColor,
    /// Dos, A3, changeCard, Null, D3 and 2line, while slotSelect (level 4) stays false. With
    /// storyLevel 3, unlockLevel is 6, and the 4, 5 and 6 blocks add slotSelect, cardPackSeal,
    /// revert, overpay and 3line.
    /// </summary>
    public void StorySync()
    {

        unlock_Dos = false;
        unlock_Null = false;

        unlock_duelColor = false;
        unlock_A3 = false;
        unlock_D3 = false;

        unlock_changeCard = false;
        unlock_slotSelect = false;
        unlock_revert = false;
        unlock_colorless = false;
        unlock_cardPackSeal = false;

        unlock_2line = false;
        unlock_areaEffect = false;
        unlock_overpay = false;
        unlock_memory = false;

        unlock_3line = false;


        if (isStandard == 0)
        {

            // A storyLevel outside 0 to 4 leaves unlockLevel at its previous value.
            switch (storyLevel)
            {
                case 0:
                    unlockLevel = 0;
                    break;

                case 1:
                    unlockLevel = 1;
                    break;

                case 2:
                    unlockLevel = 3;
                    break;

                case 3:
                    unlockLevel = 6;
                    break;

                case 4:
                    unlockLevel = 10;
                    break;

                default:
                    break;
            }
        }
        else
        {
            // Any non-zero isStandard unlocks the same as storyLevel 4.
            unlockLevel = 10;
        }


        if (unlockLevel >= 1)
        {
            //거울 듀얼층

            //도스 활성

            //추적의 인형

            //선택 했던 카드 변경 활성

            unlock_duelColor = true;
            unlock_Dos = true;
            unlock_A3 = true;

            unlock_changeCard = true;
        }

        if (unlockLevel >= 2)
        {


        }

        if (unlockLevel >= 3)
        {
            //심연 활성

            //분열의 인형

            //흑백 듀얼층

            unlock_Null = true;
            unlock_D3 = true;

            unlock_2line = true;
        }


        if (unlockLevel >= 4)
        {
            //슬롯 선택다시하기

            unlock_slotSelect = true;
        }

        if (unlockLevel >= 5)
        {
            //카드팩 봉인

            unlock_cardPackSeal = true;
        }

        if (unlockLevel >= 6)
        {
            //심연의 신 [카드 다시 뽑기]


            //과지불의 의식

            unlock_revert = true;

            unlock_overpay = true;

            unlock_3line = true;
        }

        if (unlockLevel >= 7)
        {
        }

        if (unlockLevel >= 8)
        {
        }


        if (unlockLevel >= 9)
        {
        }


        if (unlockLevel >= 10)
        {
            //기억의 창조자 [유물 1회 다시 뽑기]

            unlock_memory = true;
        }

        if (unlockLevel >= 11)
        {
        }

        if (unlockLevel >= 12)
        {
        }

        if (unlockLevel >= 13)
        {
            unlock_areaEffect = true;
        }

        if (isStandard == 1)
        {
            unlock_2line = true;
            unlock_3line = true;
            unlock_revert = true;
        }


        
    }


    

    public void Save()
    {
        
    }

    /// <summary>
    /// Clears every list first so repeated loads do not append to old data, then reads scalars and
    /// counts before the per-index keys. GetInt returns 0 for missing keys, so an empty store
    /// yields empty logs.
    /// </summary>
    public void Load()
    {
        pressedList_Enemy.Clear();
        pressedList_EnemySelect.Clear();
        pressedList_Player.Clear();
        pressedList_PlayerSelect.Clear();

        cardDataList_Inventory.Clear();
        cardDataList_Slot.Clear();
        slotDataList.Clear();

        standardMapList.Clear();
        standardBossList.Clear();

        visitDoneList.Clear();

        nodeIndex = PlayerPrefs.GetInt("nodeIndex");
        mapIndex = PlayerPrefs.GetInt("mapIndex");
        seed = PlayerPrefs.GetInt("seed");
        presetEnum = (PresetNameEnum)PlayerPrefs.GetInt("presetEnum");
        dayPassed = PlayerPrefs.GetInt("dayPassed");
        hpBouns = PlayerPrefs.GetInt("hpBonus");
        cardPackBonus = PlayerPrefs.GetInt("cardPackBonus");
        storyLevel = PlayerPrefs.GetInt("storyLevel");
        eliteKill = PlayerPrefs.GetInt("eliteKill");

        aiLevel = PlayerPrefs.GetInt("aiLevel");



        count_Enemy = PlayerPrefs.GetInt("count_E");
        count_EnemySelect = PlayerPrefs.GetInt("count_ES");
        count_Player = PlayerPrefs.GetInt("count_P");
        count_PlayerSelect = PlayerPrefs.GetInt("count_PS");
        count_VisitDone = PlayerPrefs.GetInt("count_V");
        count_CardInventory = PlayerPrefs.GetInt("count_CI");
        count_CardSlot = PlayerPrefs.GetInt("count_CS");
        count_Slot = PlayerPrefs.GetInt("count_S");


        isStandard = PlayerPrefs.GetInt("isStandard");
        isStoryDie = PlayerPrefs.GetInt("isStoryDie");

        

        for (int i = 0; i < count_Enemy; i++)
        {
            pressedList_Enemy.Add(PlayerPrefs.GetInt("E_" + i.ToString()));
        }
        for (int i = 0; i < count_EnemySelect; i++)
        {
            pressedList_EnemySelect.Add(PlayerPrefs.GetInt("ES_" + i.ToString()));
        }
        for (int i = 0; i < count_Player; i++)
        {
            pressedList_Player.Add(PlayerPrefs.GetInt("P_" + i.ToString()));
        }
        for (int i = 0; i < count_PlayerSelect; i++)
        {
            pressedList_PlayerSelect.Add(PlayerPrefs.GetInt("PS_" + i.ToString()));
        }

        for (int i = 0; i < count_VisitDone; i++)
        {
            visitDoneList.Add(PlayerPrefs.GetInt("V_" + i.ToString()));
        }

        for (int i = 0; i < count_CardInventory; i++)
        {
            // A new CardData per entry keeps the list items distinct; the cardData field ends up
            // pointing at the last one.
            cardData = new CardData();

            cardData.cardIndex = PlayerPrefs.GetInt("CI_cardIndex_" + i.ToString());
            // Enum.Parse needs the name string that SaveCard wrote. A missing key reads as an
            // empty string, which Parse rejects with an exception.
            cardData.cardPackType = (CardPackType)System.Enum.Parse(typeof(CardPackType), PlayerPrefs.GetString("CI_cardPackType_" + i.ToString()));
            cardData.cardType = (CardType)System.Enum.Parse(typeof(CardType), PlayerPrefs.GetString("CI_cardType_" + i.ToString()));
            cardData.slotIndex = PlayerPrefs.GetInt("CI_slotIndex_" + i.ToString());

            cardDataList_Inventory.Add(cardData);
        }

        for (int i = 0; i < count_CardSlot; i++)
        {
            cardData = new CardData();

            cardData.cardIndex = PlayerPrefs.GetInt("CS_cardIndex_" + i.ToString());
            cardData.cardPackType = (CardPackType)System.Enum.Parse(typeof(CardPackType), PlayerPrefs.GetString("CS_cardPackType_" + i.ToString()));
            cardData.cardType = (CardType)System.Enum.Parse(typeof(CardType), PlayerPrefs.GetString("CS_cardType_" + i.ToString()));
            cardData.slotIndex = PlayerPrefs.GetInt("CS_slotIndex_" + i.ToString());

            cardDataList_Slot.Add(cardData);
        }

        for (int i = 0; i < count_Slot; i++)
        {
            slotData = new SlotData((CardType)System.Enum.Parse(typeof(CardType), PlayerPrefs.GetString("S_cardType_" + i.ToString())));

            slotDataList.Add(slotData);
        }

        // The fixed counts of 5 maps and 4 bosses must match SaveStandardMap and SaveStandardBoss.
        for (int i = 0; i < 5; i++)
        {
            standardMapList.Add(PlayerPrefs.GetInt("standardMapList_" + i.ToString()));
        }

        for (int i = 0; i < 4; i++)
        {
            standardBossList.Add((EnemyNameEnum)PlayerPrefs.GetInt("standardBossList_" + i.ToString()));
        }
    }

    /// <summary>
    /// Overwrites existing entries of the three progress lists and never adds or removes entries;
    /// missing keys read as false or 0.
    /// </summary>
    public void Load_Steam()
    {
        steamPassword = FileBasedPrefs.GetString("linkPassword", string.Empty);

        storyCleared = FileBasedPrefs.GetInt("storyCleared", 0);
        for (int i = 0; i < achievementList.Count; i++)
        {
            achievementList[i] = FileBasedPrefs.GetBool("achievement_" + i.ToString(), false);
        }
        for (int i = 0; i < trainingList.Count; i++)
        {
            trainingList[i] = FileBasedPrefs.GetBool("training_" + i.ToString(), false);
        }
        for (int i = 0; i < clearedAILevelList.Count; i++)
        {
            clearedAILevelList[i] = FileBasedPrefs.GetInt("clearedAILevel_" + i.ToString(), 0);
        }
    }

    /// <summary>
    /// The stored text holds a literal backslash-n, which is replaced with a real newline. index
    /// must lie within dataArray.
    /// </summary>
    public string GetTranslation(int index)
    {

        switch (language)
        {
            case LanguageEnum.English:
                return translationSheet_Original.dataArray[index].English.Replace("\\n", "\n");


            case LanguageEnum.Korean:
                return translationSheet_Original.dataArray[index].Korean.Replace("\\n", "\n");

            case LanguageEnum.Simplified:
                return translationSheet_Original.dataArray[index].Simplifiedchinese.Replace("\\n", "\n");
                
        }

        return string.Empty;
    }

    public void SetPassword_Steam(string input)
    {
        // Sets the field through the singleton reference rather than this component.
        instance.steamPassword = input;
        FileBasedPrefs.SetString("linkPassword", input);
    }

    /// <summary>
    /// Only raises the cleared level. With storyCleared at 2, index 1 or 2 is ignored and index 3
    /// is stored.
    /// </summary>
    public void SaveStoryCleared_Steam(int index)
    {
        if (index <= storyCleared) return;


        FileBasedPrefs.SetInt("storyCleared", index);
        storyCleared = index;
    }

    public void SaveAchievement_Steam(int index)
    {
        achievementList[index] = true;
        FileBasedPrefs.SetBool("achievement_" + index.ToString(), true);
    }

    public void SaveTraining_Steam(int index)
    {
        trainingList[index] = true;
        FileBasedPrefs.SetBool("training_" + index.ToString(), true);
    }

    /// <summary>
    /// Stores amount + 1 so that 0 can mean nothing cleared. With an entry of 3, amount 2 (giving
    /// 3) is ignored, and amount 4 writes 5.
    /// </summary>
    public void SaveClearedAILevel_Steam(int index, int amount)
    {
        if((amount + 1) <= clearedAILevelList[index])
        {
            return;
        }

        clearedAILevelList[index] = amount + 1;
        FileBasedPrefs.SetInt("clearedAILevel_" + index.ToString(), amount + 1);
    }

    public void SetTraining(int index)
    {
        // Skips the write when the entry is already set.
        if (trainingList[index]) return;

        SaveTraining_Steam(index);
    }

    /// <summary>
    /// Each key is preset_ plus a group and a position within it: Eins for enums 0 to 5, Dos for 6
    /// to 11 and Null for 12 to 17. For example, Preset_8_DosMemory writes preset_Dos_2. Other enum
    /// values write nothing.
    /// </summary>
    public void SavePresetOpen_Steam(PresetNameEnum preset)
    {
        switch (preset)
        {
            case PresetNameEnum.Preset_0_EinsDefault:
                FileBasedPrefs.SetBool("preset_Eins_0", true);
                break;
            case PresetNameEnum.Preset_1_EinsTime:
                FileBasedPrefs.SetBool("preset_Eins_1", true);
                break;
            case PresetNameEnum.Preset_2_EinsBerserk:
                FileBasedPrefs.SetBool("preset_Eins_2", true);
                break;
            case PresetNameEnum.Preset_3_EinsVampire:
                FileBasedPrefs.SetBool("preset_Eins_3", true);
                break;
            case PresetNameEnum.Preset_4_EinsForge:
                FileBasedPrefs.SetBool("preset_Eins_4", true);
                break;
            case PresetNameEnum.Preset_5_EinsMemory:
                FileBasedPrefs.SetBool("preset_Eins_5", true);
                break;
            case PresetNameEnum.Preset_6_DosDefault:
                FileBasedPrefs.SetBool("preset_Dos_0", true);
                break;
            case PresetNameEnum.Preset_7_DosMulti:
                FileBasedPrefs.SetBool("preset_Dos_1", true);
                break;
            case PresetNameEnum.Preset_8_DosMemory:
                FileBasedPrefs.SetBool("preset_Dos_2", true);
                break;
            case PresetNameEnum.Preset_9_DosInstant:
                FileBasedPrefs.SetBool("preset_Dos_3", true);
                break;
            case PresetNameEnum.Preset_10_DosChaser:
                FileBasedPrefs.SetBool("preset_Dos_4", true);
                break;
            case PresetNameEnum.Preset_11_DosTechnic:
                FileBasedPrefs.SetBool("preset_Dos_5", true);
                break;
            case PresetNameEnum.Preset_12_NullDefault:
                FileBasedPrefs.SetBool("preset_Null_0", true);
                break;
            case PresetNameEnum.Preset_13_NullCrafts:
                FileBasedPrefs.SetBool("preset_Null_1", true);
                break;
            case PresetNameEnum.Preset_14_NullIgnite:
                FileBasedPrefs.SetBool("preset_Null_2", true);
                break;
            case PresetNameEnum.Preset_15_NullMemory:
                FileBasedPrefs.SetBool("preset_Null_3", true);
                break;
            case PresetNameEnum.Preset_16_NullSurvive:
                FileBasedPrefs.SetBool("preset_Null_4", true);
                break;
            case PresetNameEnum.Preset_17_NullInfinity:
                FileBasedPrefs.SetBool("preset_Null_5", true);
                break;
            default:
                break;
        }
    }


    #region Save & Load

    /// <summary>
    /// Copies the four selected bosses from MapManager; Load reads back the same four keys.
    /// </summary>
    public void SaveStandardBoss()
    {

        for (int i = 0; i < 4; i++)
        {
            PlayerPrefs.SetInt("standardBossList_" + i.ToString(), MapManager.instance.standardBossList_Selected[i]);
        }
    }

    /// <summary>
    /// Copies the five selected maps from MapManager; Load reads back the same five keys.
    /// </summary>
    public void SaveStandardMap()
    {
        for (int i = 0; i < 5; i++)
        {
            PlayerPrefs.SetInt("standardMapList_" + i.ToString(), MapManager.instance.standardMapList_Selected[i]);
        }
    }

    /// <summary>
    /// Starting a map resets the visit log and dayPassed, then stores the run header values that
    /// Load reads back. Skipped in training, but not while loading.
    /// </summary>
    public void SaveMap(int index, int _seed)
    {
        if (isTraining) return;

        ClearVisitDone();

        mapIndex = index;
        seed = _seed;

        PlayerPrefs.SetInt("presetEnum", (int)presetEnum);
        PlayerPrefs.SetInt("isStandard", isStandard);
        PlayerPrefs.SetInt("mapIndex", mapIndex);
        PlayerPrefs.SetInt("seed", seed);


        PlayerPrefs.SetInt("storyLevel", storyLevel);
        PlayerPrefs.SetInt("aiLevel", aiLevel);

    }


    
    public void SaveNodeVisit(int index)
    {
        if (isLoading) return;
        if (isTraining) return;

        nodeIndex = index;

        PlayerPrefs.SetInt("nodeIndex", nodeIndex);
    }

    public void SavePackLevel()
    {
        if (isLoading) return;
        if (isTraining) return;


        // Stores the card pack level minus one, so level 3 saves 2.
        cardPackBonus = GameSceneManager.instance.cardPack.level - 1;
        PlayerPrefs.SetInt("cardPackBonus", cardPackBonus);
    }

    public void SaveHPBonus()
    {
        if (isLoading) return;
        if (isTraining) return;


        hpBouns = MapManager.instance.hpBouns;
        PlayerPrefs.SetInt("hpBonus", hpBouns);
    }


    
    /// <summary>
    /// Rewrites all three collections from the player's current lists. Keys beyond the new count,
    /// left from an earlier and longer save, stay in PlayerPrefs, but Load never reads them because
    /// it stops at the counts.
    /// </summary>
    public void SaveCard()
    {
        if (isLoading) return;
        if (isTraining) return;


        count_CardInventory = GameSceneManager.instance.player.cardDataList_Inventory.Count;
        count_CardSlot = GameSceneManager.instance.player.cardDataList_Slot.Count;

        count_Slot = GameSceneManager.instance.player.slotDataList.Count;

        PlayerPrefs.SetInt("count_CI", count_CardInventory);
        PlayerPrefs.SetInt("count_CS", count_CardSlot);
        PlayerPrefs.SetInt("count_S", count_Slot);

        for (int i = 0; i < count_CardInventory; i++)
        {
            
            PlayerPrefs.SetInt("CI_cardIndex_" + i.ToString(), GameSceneManager.instance.player.cardDataList_Inventory[i].cardIndex);
            PlayerPrefs.SetString("CI_cardPackType_" + i.ToString(), GameSceneManager.instance.player.cardDataList_Inventory[i].cardPackType.ToString());
            PlayerPrefs.SetString("CI_cardType_" + i.ToString(), GameSceneManager.instance.player.cardDataList_Inventory[i].cardType.ToString());
            PlayerPrefs.SetInt("CI_slotIndex_" + i.ToString(), GameSceneManager.instance.player.cardDataList_Inventory[i].slotIndex);
        }

        for (int i = 0; i < count_CardSlot; i++)
        {
            PlayerPrefs.SetInt("CS_cardIndex_" + i.ToString(), GameSceneManager.instance.player.cardDataList_Slot[i].cardIndex);
            PlayerPrefs.SetString("CS_cardPackType_" + i.ToString(), GameSceneManager.instance.player.cardDataList_Slot[i].cardPackType.ToString());
            PlayerPrefs.SetString("CS_cardType_" + i.ToString(), GameSceneManager.instance.player.cardDataList_Slot[i].cardType.ToString());
            PlayerPrefs.SetInt("CS_slotIndex_" + i.ToString(), GameSceneManager.instance.player.cardDataList_Slot[i].slotIndex);
        }

        for (int i = 0; i < count_Slot; i++)
        {
            PlayerPrefs.SetString("S_cardType_" + i.ToString(), GameSceneManager.instance.player.slotDataList[i].cardType.ToString());
        }
    }

    /// <summary>
    /// Resets only the stored count; old V_ keys remain but fall outside it.
    /// </summary>
    void ClearVisitDone()
    {
        count_VisitDone = 0;
        PlayerPrefs.SetInt("count_V", count_VisitDone);
        visitDoneList.Clear();

        dayPassed = 0;
        PlayerPrefs.SetInt("dayPassed", dayPassed);
    }

    /// <summary>
    /// Appends at the current count, so with count_VisitDone 2 it writes V_2 and stores 3. It runs
    /// regardless of isLoading and isTraining. Each visit empties the four press logs, so they only
    /// cover the latest node.
    /// </summary>
    public void SaveVisitDone(int index)
    {
        PlayerPrefs.SetInt("V_" + count_VisitDone.ToString(), index);
        count_VisitDone++;
        PlayerPrefs.SetInt("count_V", count_VisitDone);



        dayPassed = MapManager.instance.nowMap.dayPassed;
        PlayerPrefs.SetInt("dayPassed", dayPassed);

        PlayerPrefs.SetInt("eliteKill", eliteKill);

        ClearPressed();
    }

    void ClearPressed()
    {
        count_Player = 0;
        count_PlayerSelect = 0;
        count_Enemy = 0;
        count_EnemySelect = 0;
        PlayerPrefs.SetInt("count_P", count_Player);
        PlayerPrefs.SetInt("count_PS", count_PlayerSelect);
        PlayerPrefs.SetInt("count_E", count_Enemy);
        PlayerPrefs.SetInt("count_ES", count_EnemySelect);
    }

    /// <summary>
    /// Appends index to one of four logs chosen by isPlayer and isSelect. The entry is written
    /// before its incremented count, so a saved count never covers an unwritten entry. index
    /// defaults to -1.
    /// </summary>
    public void SavePressed(bool isPlayer, bool isSelect = false, int index = -1)
    {
        if (isLoading) return;
        if (isTraining) return;


        if (isPlayer)
        {
            if (isSelect)
            {
                PlayerPrefs.SetInt("PS_" + count_PlayerSelect.ToString(), index);
                count_PlayerSelect++;
                PlayerPrefs.SetInt("count_PS", count_PlayerSelect);
            }
            else
            {
                PlayerPrefs.SetInt("P_" + count_Player.ToString(), index);
                count_Player++;
                PlayerPrefs.SetInt("count_P", count_Player);
            }
        }
        else
        {
            if (isSelect)
            {
                PlayerPrefs.SetInt("ES_" + count_EnemySelect.ToString(), index);
                count_EnemySelect++;
                PlayerPrefs.SetInt("count_ES", count_EnemySelect);
            }
            else
            {
                PlayerPrefs.SetInt("E_" + count_Enemy.ToString(), index);
                count_Enemy++;
                PlayerPrefs.SetInt("count_E", count_Enemy);
            }
        }
    }

    /// <summary>
    /// Marks the run lost and empties the press log, the visit log and dayPassed.
    /// </summary>
    public void SaveStoryDie()
    {
        isStoryDie = 1;
        PlayerPrefs.SetInt("isStoryDie", isStoryDie);
        ClearPressed();
        ClearVisitDone();
    }

    /// <summary>
    /// Ends loading only when both the player and enemy logs are empty; the two select logs are not
    /// checked.
    /// </summary>
    public void LoadingDone()
    {
        if (pressedList_Player.Count == 0 && pressedList_Enemy.Count == 0)
        {
            isLoading = false;
        }
    }


    #endregion
}
