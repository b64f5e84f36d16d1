/*
 * Runs the main menu scene of a card game. The player picks story or standard mode, a story level,
 * a portrait, a preset and an AI level, and the code hands those choices to SaveLoadManager before
 * loading the Game scene. Most choices first go into the *_MainSceneSelected fields of
 * SaveLoadManager.instance and reach the live fields only when ToGameSceneButton starts a run.
 * StoryButtonWork and StandardButton fill ablePortraitList, call InsPortrait and then SetPreset,
 * which rebuilds presetList for the current portrait and ends by calling PresetButtonWork(0).
 * Achievement flags in SaveLoadManager decide which presets, story levels and Next buttons are
 * locked.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Scene component whose public methods are wired to menu buttons and toggles. It keeps a static
/// instance, claimed by the first manager to wake, and the Setting method reads through it.
/// </summary>
public class MainSceneManager : MonoBehaviour
{
    /// <summary>
    /// Character refreshed by PresetButtonWork through player.Setting. SetPreset clears its
    /// slotDataList just before it selects a preset.
    /// </summary>
    public Character player;

    /// <summary>
    /// PresetButtonWork sets its x scale to the pack count over 20, so it works as a fill bar: 20
    /// fills it and 10 fills half.
    /// </summary>
    public Image packBarImage;
    public Text packBarText;

    public Text hpText;

    public List<Slot> slotList;

    public GameObject MainTitle;
    public GameObject MainTitle_Mobile;

    public Animator anim_mainTitle;
    public Animator anim_mainTitleMobile;
    /// <summary>
    /// These animators are driven only by string triggers such as In, CancelToNone,
    /// SlotFolder_In_Small and Stage_Out, so those names must match parameters in their
    /// controllers.
    /// </summary>
    public Animator anim_StorySelection;
    public Animator anim_SlotFolder;
    public Animator anim_MainSelection;
    public Animator anim_AISelection;
    public Animator anim_Stage;
    /// <summary>
    /// Start shows this button only when SaveLoadManager holds a non-zero seed.
    /// </summary>
    public GameObject Button_Continue;

    /// <summary>
    /// Holds one folder per portrait. SetPreset picks the folder at (int)nowPortraitName - 1 and
    /// reads the Preset components under it. Start hands this list to SaveLoadManager and scans
    /// every folder into presetList_All.
    /// </summary>
    public List<GameObject> presetFolderList;
    /// <summary>
    /// Holds the presets of the current portrait only, rebuilt by SetPreset in child order.
    /// PresetButtonWork indexes it by button number.
    /// </summary>
    public List<Preset> presetList;
    /// <summary>
    /// Lock overlays parallel to the preset buttons. SetPreset shows or hides each one from
    /// achievement flags.
    /// </summary>
    public List<GameObject> presetLockList;
    public List<GameObject> presetCursorList;
    public List<Image> presetCursorImageList;
    /// <summary>
    /// Entry 0 colours the cursor of an unlocked preset and entry 1 the cursor of a locked one.
    /// </summary>
    public List<Color> presetCursorColorList;

    public GameObject nextButtonLock_Story;
    /// <summary>
    /// ToGameSceneButton checks this object's activeSelf, so this visual lock is also the gate that
    /// stops a run from starting.
    /// </summary>
    public GameObject nextButtonLock_Preset;

    /// <summary>
    /// Scratch array reused by Start and SetPreset for GetComponentsInChildren results; its
    /// contents are copied into lists straight away.
    /// </summary>
    Preset[] presetArray;

    /// <summary>
    /// Effects spawned by SetPreset over the preset images. Each SetPreset call destroys and clears
    /// them before spawning new ones, so they don't pile up when the portrait changes.
    /// </summary>
    public List<GameObject> presetAIEffectList;

    /// <summary>
    /// Every preset under every folder, filled once in Start. ContinueButton and ToGameSceneButton
    /// search it by nameEnum because presetList holds only the current portrait's presets.
    /// </summary>
    public List<Preset> presetList_All;

    /// <summary>
    /// Preset button images. SetPreset gives every entry beyond presetList.Count the
    /// presetImage_Default sprite. The parents of the first six entries host the AI clear effects.
    /// </summary>
    public List<Image> presetImageList;
    public Sprite presetImage_Default;


    /// <summary>
    /// Panel hidden by SetLongTo once a choice has been handed to CardManager.
    /// </summary>
    public GameObject CardContentSelection;


    public Card demoCard;
    public CardInfo cardinfo_Long;
    public CardInfo cardinfo_Short;
    public GameObject folder_Long;
    public GameObject folder_Short;

    /// <summary>
    /// Indexed by story level 0 to 4; StoryButton turns all of them off and then turns on the one
    /// for storyLevel.
    /// </summary>
    public List<Toggle> storyToggleList;
    /// <summary>
    /// StoryButtonWork points this at index + 1 and storyDescription at index + 6.
    /// </summary>
    public Translater storyChapter;
    public Translater storyDescription;

    public Image storyImage;
    public List<Sprite> storySpriteList;
    /// <summary>
    /// Indexed 0, 1 and 2 by portrait (Eins, Dos, Null) in PresetButtonWork.
    /// </summary>
    public List<Sprite> packSpriteList;

    /// <summary>
    /// StandardButton resets these toggles and turns one on, capped at index 9.
    /// </summary>
    public List<Toggle> aiToggleList;
    /// <summary>
    /// Marks 0 to 9, each shown when achievementList[20 + i] is set.
    /// </summary>
    public List<GameObject> aiClearList;

    /// <summary>
    /// SetPreset gives entry i the translation index base + i, with a base of 11, 23 or 35
    /// depending on the portrait.
    /// </summary>
    public List<Translater> presetNameList;
    public Translater presetDescription;

    public Image packImage; //스토리 일지

    public Translater chipTranslater_Name;
    public Translater chipTranslater_Description;

    public TextMeshProUGUI cardManyText;


    /// <summary>
    /// Chooses which of the two portrait folders the next InsPortrait uses. InsPortrait flips it
    /// after every call, and StoryButtonWork and StandardButton set it to true before their first
    /// call.
    /// </summary>
    public bool isFirstPortrait;
    /// <summary>
    /// The only live portrait instance; InsPortrait destroys it before creating the next one.
    /// </summary>
    public GameObject portraitIns;
    public GameObject portraitFolder_First;
    public GameObject portraitFolder_Last;
    public Translater portraitTranslaterFirst_Name;
    public Translater portraitTranslaterFirst_Description;
    public Translater portraitTranslaterLast_Name;
    public Translater portraitTranslaterLast_Description;


    /// <summary>
    /// The only live seal instance; PresetButtonWork destroys it before loading the seal of the
    /// newly chosen preset.
    /// </summary>
    public GameObject sealIns;
    public Seal nowSeal;
    public Image sealImage;
    public TextMeshProUGUI sealText_Name;
    public TextMeshProUGUI sealText_Description;
    public Translater sealTranslater_Name;
    public Translater sealTranslater_Description;

    /// <summary>
    /// nowPortraitIndex is the position of nowPortraitName in this list. PortraitButton keeps the
    /// two in step and wraps at both ends.
    /// </summary>
    public List<PortraitNameEnum> ablePortraitList;
    public PortraitNameEnum nowPortraitName;
    public int nowPortraitIndex;

    /// <summary>
    /// StoryButtonWork reads entries 0 to 4 for the story levels and StandardButton reads entry 5,
    /// so the list needs at least six entries.
    /// </summary>
    public List<MapNameEnum> startMapList;

    public Setting setting;

    public AmazonInfo amazonInfo;
    /// <summary>
    /// Set only by the first manager to run Awake. A later manager leaves it pointing at the first.
    /// </summary>
    public static MainSceneManager instance;

    public GameObject steamLink;
    public GameObject androidShop;
    public GameObject steamAndroidLink;
    /// <summary>
    /// Shows the countdown that SteamLinkButton writes once per click; nothing updates it
    /// afterwards.
    /// </summary>
    public Text timeText;

    public CharacterSheet_Original characterSheet;
    /// <summary>
    /// Claims the static instance, fixes the screen mode and frame rate, and chooses the mobile
    /// title layout before any Start runs.
    /// </summary>
    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
        // Forces a 1920 by 1080 full-screen mode and a 30 frame-per-second target every time the
        // scene loads, whatever the device reports.
        Screen.SetResolution(1920, 1080, true);
        Application.targetFrameRate = 30;

        // The mobile title is the one shown; the desktop title and the external store link start
        // hidden.
        MainTitle_Mobile.SetActive(true);
        MainTitle.SetActive(false);
        steamLink.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hands the preset folders to SaveLoadManager, decides whether Continue is offered, starts the
    /// main theme, sets up ConditionManager and CardManager, and gathers every preset into
    /// presetList_All.
    /// </summary>
    void Start()
    {
        SaveLoadManager.instance.presetFolderList = presetFolderList;
        // A zero seed means no run to resume, so the Continue button stays hidden.
        if(SaveLoadManager.instance.seed != 0)
        {
            Button_Continue.SetActive(true);
        }
        else
        {
            Button_Continue.SetActive(false);
        }
        SoundManager.instance.ToMain();
        SoundManager.instance.InsBGM(BGMNameEnum.BGM_0_MainTheme, SoundManager.BGMType.BGM_Main, true);

        // These managers are set up here, before any menu button can run. StoryButtonWork reads
        // CardManager's card counts, and PresetButtonWork calls CardManager.Specialize.
        ConditionManager.instance.Setting();
        CardManager.instance.Setting();


        // Appends the presets of all folders in folder order. Start runs once per scene load, so
        // the list is filled once per load.
        for (int i = 0; i < presetFolderList.Count; i++)
        {
            presetArray = presetFolderList[i].GetComponentsInChildren<Preset>();
            for (int j = 0; j < presetArray.Length; j++)
            {
                presetList_All.Add(presetArray[j]);
            }
        }
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Asks GoogleManager to buy the product id version_full; this method neither waits for nor
    /// reads the outcome.
    /// </summary>
    public void BuyFullVersionButton()
    {
        UnityEngine.Purchasing.Security.GoogleManager.instance.BuyProduct("version_full");
    }

    /// <summary>
    /// Sets up the AmazonManager UI before showing the link panel.
    /// </summary>
    public void AndroidLinkButton()
    {
        AmazonManager.instance.UISetting();
        steamAndroidLink.gameObject.SetActive(true);
    }

    public void AndroidShopButton()
    {
        androidShop.gameObject.SetActive(true);
    }

    /// <summary>
    /// When SteamManager.isRealPaid is set, opens the same link panel as AndroidLinkButton.
    /// Otherwise it shows timeText with the countdown from GetTimeToAndroid.
    /// </summary>
    public void SteamLinkButton()
    {
        if (SteamManager.isRealPaid)
        {
            AmazonManager.instance.UISetting();
            steamAndroidLink.gameObject.SetActive(true);
        }
        else
        {
            timeText.gameObject.SetActive(true);
            timeText.text = GetTimeToAndroid();
        }
    }

    /// <summary>
    /// Returns what is left of a fixed 7200-second budget (60 * 120) after the saved playTime and
    /// the seconds since startup, formatted as hours : minutes : seconds with no zero padding.
    /// Example: playTime 3000 and Time.time 475 leave 3725 seconds, which gives 1 : 2 : 5.
    /// </summary>
    string GetTimeToAndroid()
    {
        float timeNow = 60 * 120f - SaveLoadManager.instance.playTime - Time.time;

        // Rounds to the nearest whole second before the integer division and remainder steps below
        // split it into hours, minutes and seconds.
        int timeInt = Mathf.RoundToInt(timeNow);

        string timeString = string.Empty;

        timeString += (timeInt / 3600).ToString();
        timeString += " : ";

        timeString += (timeInt % 3600 / 60).ToString();
        timeString += " : ";

        timeString += (timeInt % 3600 % 60).ToString();

        return timeString;
    }

    /// <summary>
    /// Moves from the mode panels to the main selection. In standard mode
    /// (isStandard_MainSceneSelected == 1) it always plays the transition and closes the AI
    /// selection. In story mode, level n from 1 to 4 needs achievementList[n - 1]. Without that
    /// flag the method returns before any animation, so the story panel stays up. Level 0 and any
    /// level outside 0 to 4 always pass.
    /// </summary>
    public void ToMainSelection()
    {
        if(SaveLoadManager.instance.isStandard_MainSceneSelected == 1)
        {
            anim_MainSelection.SetTrigger("In");
            anim_SlotFolder.SetTrigger("SlotFolder_In_Small");
            anim_AISelection.SetTrigger("CancelToNone");
        }
        else
        {
            switch (SaveLoadManager.instance.storyLevel_MainSceneSelected)
            {
                case 0:
                    break;
                case 1:
                    if(!SaveLoadManager.instance.achievementList[0])
                    {
                        return;
                    }
                    break;
                case 2:
                    if (!SaveLoadManager.instance.achievementList[1])
                    {
                        return;
                    }
                    break;
                case 3:
                    if (!SaveLoadManager.instance.achievementList[2])
                    {
                        return;
                    }
                    break;
                case 4:
                    if (!SaveLoadManager.instance.achievementList[3])
                    {
                        return;
                    }
                    break;
                default:
                    break;
            }

            anim_MainSelection.SetTrigger("In");
            anim_SlotFolder.SetTrigger("SlotFolder_In_Small");
            anim_StorySelection.SetTrigger("CancelToNone");
        }
    }

    public void BackToMainTitle()
    {
        anim_mainTitleMobile.SetTrigger("MainTitle_In");
    }

    /// <summary>
    /// Starts a training run at once. It marks training, writes story mode (0) into both the
    /// selected and the live isStandard fields, points startMap at the training map and loads Game
    /// without touching the preset, seed or story level.
    /// </summary>
    public void TrainingButton()
    {
        SaveLoadManager.instance.isTraining = true;

        SaveLoadManager.instance.isStandard_MainSceneSelected = 0;
        SaveLoadManager.instance.isStandard = SaveLoadManager.instance.isStandard_MainSceneSelected;

        SaveLoadManager.instance.startMap = MapNameEnum.Map_37_Training;

        SceneManager.LoadScene("Game");
    }

    /// <summary>
    /// Saves the options through SaveOption_Steam and then reloads the Main scene, which builds
    /// this manager again and reruns Awake and Start.
    /// </summary>
    public void SettingBackButton()
    {
        SaveLoadManager.instance.SaveOption_Steam();
        SceneManager.LoadScene("Main");
    }

    /// <summary>
    /// Entry into story mode. It clears the training and standard flags, turns on only the toggle
    /// for the saved storyLevel and applies that level through StoryButtonWork. storyLevel must be
    /// a valid index into storyToggleList.
    /// </summary>
    public void StoryButton()//최초 클릭
    {
        SaveLoadManager.instance.isTraining = false;

        SaveLoadManager.instance.isStandard_MainSceneSelected = 0;
        SaveLoadManager.instance.isStandard = SaveLoadManager.instance.isStandard_MainSceneSelected;
        // Story runs carry a pending AI level of 9, which ToGameSceneButton later copies into
        // aiLevel.
        SaveLoadManager.instance.aiLevel_MainSceneSelected = 9;
        
        for (int i = 0; i < storyToggleList.Count; i++)
        {
            storyToggleList[i].isOn = false;
        }
        storyToggleList[SaveLoadManager.instance.storyLevel].isOn = true;

        StoryButtonWork(SaveLoadManager.instance.storyLevel);
    }

    /// <summary>
    /// Applies story level index (0 to 4). Any level other than 0 needs the Verified value of
    /// AmazonManager's player dataset to be exactly the string True. Without it the method opens
    /// androidShop and returns before anything changes. Otherwise it updates the texts and image,
    /// sets the level, the allowed portraits and the start map, shows the first portrait, rebuilds
    /// the presets, syncs the story and locks Next for levels not yet reached.
    /// </summary>
    public void StoryButtonWork(int index)//스토리 레벨 바꿀 때 한번 더
    {
        if(index != 0)
        {
            if (AmazonManager.instance.playerInfoDataset.Get("Verified") != "True")
            {
                androidShop.gameObject.SetActive(true);
                return;
            }
        }

        // Resets the portrait position together with ablePortraitList below, so PortraitButton
        // starts counting from the first allowed portrait.
        nowPortraitIndex = 0;

        // Example: level 2 uses chapter index 3 and description index 8.
        storyChapter.index = index + 1;
        storyChapter.Sync();

        storyDescription.index = index + 6;
        storyDescription.Sync();
        storyImage.sprite = storySpriteList[index];

        // Levels 0 to 2 allow one portrait each; levels 3 and 4 allow all three, in the order
        // Eins, Dos, Null. An index outside 0 to 4 leaves the selected level, the portrait list
        // and the start map as they were.
        switch (index)
        {
            case 0:
                SaveLoadManager.instance.storyLevel_MainSceneSelected = 0;

                nowPortraitName = PortraitNameEnum.Portrait_0_Eins;
                ablePortraitList.Clear();
                ablePortraitList.Add(PortraitNameEnum.Portrait_0_Eins);

                SaveLoadManager.instance.startMap = startMapList[0];
                break;

            case 1:
                SaveLoadManager.instance.storyLevel_MainSceneSelected = 1;

                nowPortraitName = PortraitNameEnum.Portrait_1_Dos;
                ablePortraitList.Clear();
                ablePortraitList.Add(PortraitNameEnum.Portrait_1_Dos);

                SaveLoadManager.instance.startMap = startMapList[1];

                break;

            case 2:
                SaveLoadManager.instance.storyLevel_MainSceneSelected = 2;

                nowPortraitName = PortraitNameEnum.Portrait_2_Null;
                ablePortraitList.Clear();
                ablePortraitList.Add(PortraitNameEnum.Portrait_2_Null);

                SaveLoadManager.instance.startMap = startMapList[2];
                break;

            case 3:
                SaveLoadManager.instance.storyLevel_MainSceneSelected = 3;

                ablePortraitList.Clear();
                ablePortraitList.Add(PortraitNameEnum.Portrait_0_Eins);
                ablePortraitList.Add(PortraitNameEnum.Portrait_1_Dos);
                ablePortraitList.Add(PortraitNameEnum.Portrait_2_Null);

                SaveLoadManager.instance.startMap = startMapList[3];
                break;

            case 4:
                SaveLoadManager.instance.storyLevel_MainSceneSelected = 4;

                ablePortraitList.Clear();
                ablePortraitList.Add(PortraitNameEnum.Portrait_0_Eins);
                ablePortraitList.Add(PortraitNameEnum.Portrait_1_Dos);
                ablePortraitList.Add(PortraitNameEnum.Portrait_2_Null);

                SaveLoadManager.instance.startMap = startMapList[4];
                break;

            default:
                break;
        }



        // Commits the level to the live storyLevel at once, without waiting for ToGameSceneButton.
        // StoryButton, UpStoryButton and DownStoryButton all read this value.
        SaveLoadManager.instance.storyLevel = SaveLoadManager.instance.storyLevel_MainSceneSelected;

        isFirstPortrait = true;
        // The shown portrait always restarts at the first allowed one, matching nowPortraitIndex 0
        // set above.
        nowPortraitName = ablePortraitList[0];
        InsPortrait();

        // Must come after nowPortraitName is set, because SetPreset picks the preset folder, the
        // names, the locks and the effects from it.
        SetPreset();//내부에서 presetButton도 호출

        SaveLoadManager.instance.StorySync();

        // Shows the count of usable cards over the total number of rows in the original card
        // sheet.
        cardManyText.text = CardManager.instance.GetAbleCardMany() + " / " + CardManager.instance.cardSheet_Original.dataArray.Length;



        // Levels above storyCleared show the Next lock, and the level equal to it stays open.
        // Example: storyCleared 1 leaves levels 0 and 1 open and locks 2 to 4.
        if (index > SaveLoadManager.instance.storyCleared)
        {
            nextButtonLock_Story.SetActive(true);            
        }
        else
        {
            nextButtonLock_Story.SetActive(false);
        }
    }

    /// <summary>
    /// Steps the level down by one and wraps from 0 to 4. StoryButtonWork commits the new level to
    /// storyLevel, then StoryButton reapplies storyLevel so the toggles follow it. If
    /// StoryButtonWork stopped at the verification check, storyLevel is unchanged and StoryButton
    /// reapplies the current level.
    /// </summary>
    public void UpStoryButton()
    {
        if(SaveLoadManager.instance.storyLevel == 0)
        {
            StoryButtonWork(4);
            StoryButton();
        }
        else
        {
            StoryButtonWork(SaveLoadManager.instance.storyLevel - 1);
            StoryButton();
        }
    }

    /// <summary>
    /// Mirror of UpStoryButton: steps the level up by one and wraps from 4 to 0.
    /// </summary>
    public void DownStoryButton()
    {
        if (SaveLoadManager.instance.storyLevel == 4)
        {
            StoryButtonWork(0);
            StoryButton();
        }
        else
        {
            StoryButtonWork(SaveLoadManager.instance.storyLevel + 1);
            StoryButton();
        }
    }


    /// <summary>
    /// Stores only the pending AI level; ToGameSceneButton copies it into aiLevel when a run
    /// starts.
    /// </summary>
    public void AIButtonWork(int index)
    {
        SaveLoadManager.instance.aiLevel_MainSceneSelected = index;
    }

    public void ChooseCardText()
    {
    }


    /// <summary>
    /// Passes the choice to CardManager and closes the selection panel.
    /// </summary>
    public void SetLongTo(bool toTrue)
    {
        CardManager.instance.SetLongTo(toTrue);
        CardContentSelection.gameObject.SetActive(false);
    }



    /// <summary>
    /// Selects preset index of the current portrait. It stores the preset and its nameEnum in
    /// SaveLoadManager, then updates the pack bar, HP text, card data and player. It also replaces
    /// the seal and refreshes the cursor, pack image, description and Next lock. An index at or
    /// beyond presetList.Count returns with no change, which covers buttons whose image is
    /// presetImage_Default.
    /// </summary>
    public void PresetButtonWork(int index)
    {
        if (index >= presetList.Count)
        {
            return;
        }

        SaveLoadManager.instance.preset = presetList[index];
        SaveLoadManager.instance.presetEnum_MainSceneSelected = presetList[index].nameEnum;

        //중간에 마무리를 못짓고 나갔을 때 packSaved 값을 BarImage 대신 써주기

        packBarImage.transform.localScale = new Vector3(Mathf.Max(presetList[index].startingBouns + 1, SaveLoadManager.instance.packSaved) / (float)20, 1, 1);
        // The shown pack count is the larger of startingBouns + 1 and packSaved, over a fixed
        // maximum of 20. Example: startingBouns 4 and packSaved 0 give 5, so the bar set just
        // above gets an x scale of 0.25 and the text reads 5 / 20.
        packBarText.text = Mathf.Max(presetList[index].startingBouns + 1, SaveLoadManager.instance.packSaved).ToString() + " / 20";


        // A new run shows full health, so the current and maximum values are both maxHP.
        hpText.text = presetList[index].maxHP.ToString() + '/' + presetList[index].maxHP.ToString();

        // The preset builds its card data before player.Setting is called.
        presetList[index].MakeCardDataList();
        player.Setting();

        // Destroys the old seal before a new one is loaded from Resources/Seals. The prefab is
        // found by the seal enum's ToString text, so prefab names must match the enum names.
        if (sealIns != null)
        {
            Destroy(sealIns);
        }
        sealIns = Instantiate(Resources.Load("Seals/" + presetList[index].seal.ToString()) as GameObject);
        nowSeal = sealIns.GetComponent<Seal>();
        nowSeal.Setting();

        sealImage.sprite = nowSeal.sprite;

        sealTranslater_Name.index = nowSeal.nameIndex;
        sealTranslater_Name.Sync();
        sealTranslater_Description.index = nowSeal.descriptionIndex;
        sealTranslater_Description.Sync();
        // Specialize rewrites whatever text sealText_Description holds at this point, after both
        // seal translaters have been synced.
        sealText_Description.text = CardManager.instance.Specialize(sealText_Description.text);


        // Hides every cursor and shows only the one at index, so presetCursorList needs an entry
        // for every valid preset index.
        for (int i = 0; i < presetCursorList.Count; i++)
        {
            presetCursorList[i].SetActive(false);
        }
        presetCursorList[index].SetActive(true);

        // For each portrait, the description index is a base plus index (17, 29 or 41). Preset 0
        // is open in story mode; in standard mode it needs achievementList[0], [1] or [2] for
        // Eins, Dos or Null. Any other preset needs achievementList[base + index], with bases 4, 9
        // and 14. Example: Dos preset 2 reads achievementList[11] and description 31. These rules
        // match the overlays set in SetPreset.
        switch (nowPortraitName)
        {
            case PortraitNameEnum.Portrait_0_Eins:
                packImage.sprite = packSpriteList[0];
                presetDescription.index = 17 + index;

                if (index == 0)
                {
                    if (SaveLoadManager.instance.isStandard_MainSceneSelected == 1)
                    {
                        if (SaveLoadManager.instance.achievementList[0])
                        {
                            nextButtonLock_Preset.SetActive(false);
                            presetCursorImageList[index].color = presetCursorColorList[0];
                        }
                        else
                        {
                            nextButtonLock_Preset.SetActive(true);
                            presetCursorImageList[index].color = presetCursorColorList[1];
                        }
                    }
                    else
                    {
                        nextButtonLock_Preset.SetActive(false);
                        presetCursorImageList[index].color = presetCursorColorList[0];
                    }
                }
                else
                {
                    if (SaveLoadManager.instance.achievementList[4 + index])
                    {
                        nextButtonLock_Preset.SetActive(false);
                        presetCursorImageList[index].color = presetCursorColorList[0];
                    }
                    else
                    {
                        nextButtonLock_Preset.SetActive(true);
                        presetCursorImageList[index].color = presetCursorColorList[1];
                    }
                }

                break;

            case PortraitNameEnum.Portrait_1_Dos:
                packImage.sprite = packSpriteList[1];
                presetDescription.index = 29 + index;

                if (index == 0)
                {
                    if (SaveLoadManager.instance.isStandard_MainSceneSelected == 1)
                    {
                        if (SaveLoadManager.instance.achievementList[1])
                        {
                            nextButtonLock_Preset.SetActive(false);
                            presetCursorImageList[index].color = presetCursorColorList[0];
                        }
                        else
                        {
                            nextButtonLock_Preset.SetActive(true);
                            presetCursorImageList[index].color = presetCursorColorList[1];
                        }
                    }
                    else
                    {
                        nextButtonLock_Preset.SetActive(false);
                        presetCursorImageList[index].color = presetCursorColorList[0];
                    }
                }
                else
                {
                    if (SaveLoadManager.instance.achievementList[9 + index])
                    {
                        nextButtonLock_Preset.SetActive(false);
                        presetCursorImageList[index].color = presetCursorColorList[0];
                    }
                    else
                    {
                        nextButtonLock_Preset.SetActive(true);
                        presetCursorImageList[index].color = presetCursorColorList[1];
                    }
                }

                break;

            case PortraitNameEnum.Portrait_2_Null:
                packImage.sprite = packSpriteList[2];
                presetDescription.index = 41 + index;

                if (index == 0)
                {
                    if (SaveLoadManager.instance.isStandard_MainSceneSelected == 1)
                    {
                        if (SaveLoadManager.instance.achievementList[2])
                        {
                            nextButtonLock_Preset.SetActive(false);
                            presetCursorImageList[index].color = presetCursorColorList[0];
                        }
                        else
                        {
                            nextButtonLock_Preset.SetActive(true);
                            presetCursorImageList[index].color = presetCursorColorList[1];
                        }
                    }
                    else
                    {
                        nextButtonLock_Preset.SetActive(false);
                        presetCursorImageList[index].color = presetCursorColorList[0];
                    }
                }
                else
                {
                    if (SaveLoadManager.instance.achievementList[14 + index])
                    {
                        nextButtonLock_Preset.SetActive(false);
                        presetCursorImageList[index].color = presetCursorColorList[0];
                    }
                    else
                    {
                        nextButtonLock_Preset.SetActive(true);
                        presetCursorImageList[index].color = presetCursorColorList[1];
                    }
                }

                break;

            default:
                break;
        }

        // Synced once after the switch. For a portrait outside the three cases, the description
        // keeps its previous index.
        presetDescription.Sync();
    }

    /// <summary>
    /// Cycles through ablePortraitList, wrapping at both ends, then shows the new portrait and
    /// rebuilds its presets. Example: with three portraits, right from index 2 goes to 0 and left
    /// from 0 goes to 2. With one portrait, both directions stay on index 0.
    /// </summary>
    public void PortraitButton(bool isToRight)
    {
        if (isToRight)
        {
                if (nowPortraitIndex == ablePortraitList.Count - 1)
                {
                    nowPortraitIndex = 0;
                    nowPortraitName = ablePortraitList[0];
                }
                else
                {
                    nowPortraitIndex++;
                    nowPortraitName = ablePortraitList[nowPortraitIndex];
                }
        }
        else
        {
            if (nowPortraitIndex == 0)
            {
                nowPortraitIndex = ablePortraitList.Count - 1;
                nowPortraitName = ablePortraitList[ablePortraitList.Count - 1];
            }
            else
            {
                nowPortraitIndex--;
                nowPortraitName = ablePortraitList[nowPortraitIndex];
            }
        }



        InsPortrait();
        SetPreset();
    }

    /// <summary>
    /// Replaces the shown portrait with a prefab loaded from Resources/Portraits by the enum name.
    /// It parents the prefab under portraitFolder_First or portraitFolder_Last and fills that
    /// folder's name and description translaters. Each call flips isFirstPortrait, so two calls in
    /// a row use both folders.
    /// </summary>
    void InsPortrait()
    {
        if (portraitIns != null)
        {
            Destroy(portraitIns);
        }

        if (isFirstPortrait)
        {
            portraitIns = Instantiate(Resources.Load("Portraits/" + nowPortraitName.ToString()) as GameObject, portraitFolder_First.transform);
        }
        else
        {
            portraitIns = Instantiate(Resources.Load("Portraits/" + nowPortraitName.ToString()) as GameObject, portraitFolder_Last.transform);
        }

        // Zeroes the anchored position and resets the scale, so the prefab sits at the folder's
        // origin whatever its saved transform was. The prefab root needs a RectTransform.
        portraitIns.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        portraitIns.transform.localScale = Vector3.one;



        // The name and description indexes are fixed per portrait. A portrait outside the three
        // cases keeps whatever indexes the translaters last had.
        if (isFirstPortrait)
        {
            switch (nowPortraitName)
            {
                case PortraitNameEnum.Portrait_0_Eins:
                    portraitTranslaterFirst_Name.index = 166;
                    portraitTranslaterFirst_Description.index = 157;
                    break;

                case PortraitNameEnum.Portrait_1_Dos:
                    portraitTranslaterFirst_Name.index = 167;
                    portraitTranslaterFirst_Description.index = 158;
                    break;

                case PortraitNameEnum.Portrait_2_Null:
                    portraitTranslaterFirst_Name.index = 168;
                    portraitTranslaterFirst_Description.index = 159;
                    break;

                default:
                    break;
            }
            portraitTranslaterFirst_Name.Sync();
            portraitTranslaterFirst_Description.Sync();
        }
        else
        {
            switch (nowPortraitName)
            {
                case PortraitNameEnum.Portrait_0_Eins:
                    portraitTranslaterLast_Name.index = 166;
                    portraitTranslaterLast_Description.index = 157;
                    break;

                case PortraitNameEnum.Portrait_1_Dos:
                    portraitTranslaterLast_Name.index = 167;
                    portraitTranslaterLast_Description.index = 158;
                    break;

                case PortraitNameEnum.Portrait_2_Null:
                    portraitTranslaterLast_Name.index = 168;
                    portraitTranslaterLast_Description.index = 159;
                    break;

                default:
                    break;
            }
            portraitTranslaterLast_Name.Sync();
            portraitTranslaterLast_Description.Sync();
        }

        // Flipped after both branches, so the next call fills the other folder.
        isFirstPortrait = !isFirstPortrait;
        
    }


    /// <summary>
    /// Rebuilds the preset screen for nowPortraitName. It fills presetList from the portrait's
    /// folder, sets preset names and lock overlays, replaces the AI clear effects, sets the button
    /// images, clears the player's slot data and selects preset 0. The three portrait cases differ
    /// only in their offsets: names 11, 23 or 35, lock achievements 4, 9 or 14, and
    /// clearedAILevelList blocks 0, 6 or 12.
    /// </summary>
    void SetPreset()
    {
        // Emptied first and refilled only after the switch; the switch itself never reads
        // presetList.
        presetList.Clear();

        // The folder index is the portrait enum's underlying value minus one, so the enum values
        // and the order of presetFolderList must line up.
        presetArray = presetFolderList[(int)nowPortraitName - 1].GetComponentsInChildren<Preset>();
        switch (nowPortraitName)
        {
            case PortraitNameEnum.Portrait_0_Eins:

                    for (int i = 0; i < presetNameList.Count; i++)
                    {
                        presetNameList[i].index = 11 + i;
                        presetNameList[i].Sync();
                    }
                    // Example for Eins: lock 0 opens in story mode, or in standard mode when
                    // achievementList[0] is set; lock 3 opens only when achievementList[7] is set.
                    for (int i = 0; i < presetLockList.Count; i++)
                    {


                        if (i == 0)
                        {
                            if(SaveLoadManager.instance.isStandard_MainSceneSelected == 0
                                || (SaveLoadManager.instance.isStandard_MainSceneSelected == 1 && SaveLoadManager.instance.achievementList[0]))
                            {
                                presetLockList[i].SetActive(false);
                            }
                            else
                            {
                                presetLockList[i].SetActive(true);
                            }
                        }
                        else
                        {
                            if (SaveLoadManager.instance.achievementList[4 + i])
                            {
                                presetLockList[i].SetActive(false);
                            }
                            else
                            {
                                presetLockList[i].SetActive(true);
                            }
                        }
                    }


                /////////AITOGGLE


                for (int i = presetAIEffectList.Count - 1; i > - 1; i--)
                {
                    // Every effect from the previous call is destroyed and the list emptied before
                    // new ones are made, so switching portraits doesn't stack effects.
                    Destroy(presetAIEffectList[i]);
                }
                presetAIEffectList.Clear();
                // Only standard mode shows clear effects; in story mode the loop breaks at once.
                // For each of six preset slots, the stored clear level picks one of eleven effects
                // (0 to 10), and any other value shows none. Example: clearedAILevelList[3] == 4
                // puts StandardClear4 on the parent of slot 3's image.
                for (int i = 0; i < 6; i++)
                {
                    if (SaveLoadManager.instance.isStandard_MainSceneSelected != 1)
                    {
                        break;
                    }

                    switch (SaveLoadManager.instance.clearedAILevelList[i])
                    {
                        case 0:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_46_StandardClear0));
                            break;
                        case 1:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_47_StandardClear1));
                            break;
                        case 2:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_48_StandardClear2));
                            break;
                        case 3:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_49_StandardClear3));
                            break;
                        case 4:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_50_StandardClear4));
                            break;
                        case 5:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_51_StandardClear5));
                            break;
                        case 6:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_52_StandardClear6));
                            break;
                        case 7:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_53_StandardClear7));
                            break;
                        case 8:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_54_StandardClear8));
                            break;
                        case 9:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_55_StandardClear9));
                            break;
                        case 10:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_56_StandardClear10));
                            break;
                        default:
                            break;
                    }
                }
                for (int i = presetAIEffectList.Count - 1; i > - 1; i--)
                {
                    // Moves every new effect 100 units down from where InsEffectRet placed it.
                    presetAIEffectList[i].GetComponent<RectTransform>().anchoredPosition3D += Vector3.down * 100;
                }

                break;



            case PortraitNameEnum.Portrait_1_Dos:

                for (int i = 0; i < presetNameList.Count; i++)
                {
                    // Dos preset names start at translation index 23.
                    presetNameList[i].index = 23 + i;
                    presetNameList[i].Sync();
                }
                for (int i = 0; i < presetLockList.Count; i++)
                {


                    if (i == 0)
                    {
                        if (SaveLoadManager.instance.isStandard_MainSceneSelected == 0
                                || (SaveLoadManager.instance.isStandard_MainSceneSelected == 1 && SaveLoadManager.instance.achievementList[1]))
                        {
                            presetLockList[i].SetActive(false);
                        }
                        else
                        {
                            presetLockList[i].SetActive(true);
                        }
                    }
                    else
                    {
                        // Example for Dos: lock 1 reads achievementList[10] and lock 4 reads [13].
                        if (SaveLoadManager.instance.achievementList[9 + i])
                        {
                            presetLockList[i].SetActive(false);
                        }
                        else
                        {
                            presetLockList[i].SetActive(true);
                        }
                    }
                }


                /////////AITOGGLE
                for (int i = presetAIEffectList.Count - 1; i > - 1; i--)
                {
                    Destroy(presetAIEffectList[i]);
                }
                presetAIEffectList.Clear();
                for (int i = 0; i < 6; i++)
                {
                    if (SaveLoadManager.instance.isStandard_MainSceneSelected != 1)
                    {
                        break;
                    }

                    // Dos reads the second block of six clear levels, entries 6 to 11.
                    switch (SaveLoadManager.instance.clearedAILevelList[i + 6])
                    {
                        case 0:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_46_StandardClear0));
                            break;
                        case 1:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_47_StandardClear1));
                            break;
                        case 2:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_48_StandardClear2));
                            break;
                        case 3:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_49_StandardClear3));
                            break;
                        case 4:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_50_StandardClear4));
                            break;
                        case 5:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_51_StandardClear5));
                            break;
                        case 6:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_52_StandardClear6));
                            break;
                        case 7:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_53_StandardClear7));
                            break;
                        case 8:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_54_StandardClear8));
                            break;
                        case 9:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_55_StandardClear9));
                            break;
                        case 10:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_56_StandardClear10));
                            break;
                        default:
                            break;
                    }
                }
                for (int i = presetAIEffectList.Count - 1; i > - 1; i--)
                {
                    presetAIEffectList[i].GetComponent<RectTransform>().anchoredPosition3D += Vector3.down * 100;
                }
                break;



            case PortraitNameEnum.Portrait_2_Null:

                for (int i = 0; i < presetNameList.Count; i++)
                {
                    // Null preset names start at translation index 35.
                    presetNameList[i].index = 35 + i;
                    presetNameList[i].Sync();
                }
                for (int i = 0; i < presetLockList.Count; i++)
                {


                    if (i == 0)
                    {
                        if (SaveLoadManager.instance.isStandard_MainSceneSelected == 0
                                || (SaveLoadManager.instance.isStandard_MainSceneSelected == 1 && SaveLoadManager.instance.achievementList[2]))
                        {
                            presetLockList[i].SetActive(false);
                        }
                        else
                        {
                            presetLockList[i].SetActive(true);
                        }
                    }
                    else
                    {
                        // Example for Null: lock 1 reads achievementList[15] and lock 5 reads
                        // [19].
                        if (SaveLoadManager.instance.achievementList[14 + i])
                        {
                            presetLockList[i].SetActive(false);
                        }
                        else
                        {
                            presetLockList[i].SetActive(true);
                        }
                    }
                }

                /////////AITOGGLE
                for (int i = presetAIEffectList.Count - 1; i > - 1; i--)
                {
                    Destroy(presetAIEffectList[i]);
                }
                presetAIEffectList.Clear();
                for (int i = 0; i < 6; i++)
                {
                    if (SaveLoadManager.instance.isStandard_MainSceneSelected != 1)
                    {
                        break;
                    }

                    // Null reads the third block of six clear levels, entries 12 to 17, so
                    // clearedAILevelList needs at least 18 entries.
                    switch (SaveLoadManager.instance.clearedAILevelList[i + 12])
                    {
                        case 0:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_46_StandardClear0));
                            break;
                        case 1:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_47_StandardClear1));
                            break;
                        case 2:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_48_StandardClear2));
                            break;
                        case 3:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_49_StandardClear3));
                            break;
                        case 4:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_50_StandardClear4));
                            break;
                        case 5:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_51_StandardClear5));
                            break;
                        case 6:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_52_StandardClear6));
                            break;
                        case 7:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_53_StandardClear7));
                            break;
                        case 8:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_54_StandardClear8));
                            break;
                        case 9:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_55_StandardClear9));
                            break;
                        case 10:
                            presetAIEffectList.Add(EffectManager.instance.InsEffectRet(presetImageList[i].transform.parent.gameObject,
                                EffectNameEnum.Effect_56_StandardClear10));
                            break;
                        default:
                            break;
                    }
                }
                for (int i = presetAIEffectList.Count - 1; i > - 1; i--)
                {
                    presetAIEffectList[i].GetComponent<RectTransform>().anchoredPosition3D += Vector3.down * 100;
                }
                break;

            default:
                break;
        }


        // Filled after the switch, in the child order that GetComponentsInChildren returned.
        // PresetButtonWork below indexes it.
        for (int i = 0; i < presetArray.Length; i++)
        {
            presetList.Add(presetArray[i]);
        }

        // Buttons with no matching preset get the default sprite; PresetButtonWork ignores clicks
        // on them.
        for (int i = 0; i < presetImageList.Count; i++)
        {
            if (i >= presetList.Count)
            {
                presetImageList[i].sprite = presetImage_Default;
            }
            else
            {
                presetImageList[i].sprite = presetList[i].sprite;
            }
        }

        // Clears the player's slot data before PresetButtonWork rebuilds the player from the new
        // preset.
        player.slotDataList.Clear();

        // Always ends on the first preset, so every change of portrait, level or mode resets the
        // preset selection, seal and Next lock.
        PresetButtonWork(0);
    }

    /// <summary>
    /// Resumes a saved run. It clears training and raises isLoading before Load, then syncs the
    /// story. It takes startMap from the loaded mapIndex + 1 and finds the preset by the loaded
    /// presetEnum in presetList_All. Example: mapIndex 4 starts on the map whose enum value is 5.
    /// Find returns null when no preset matches.
    /// </summary>
    public void ContinueButton()
    {
        SaveLoadManager.instance.isTraining = false;

        SaveLoadManager.instance.isLoading = true;
        SaveLoadManager.instance.Load();

        SaveLoadManager.instance.StorySync();

        SaveLoadManager.instance.startMap = (MapNameEnum)(SaveLoadManager.instance.mapIndex + 1);
        SaveLoadManager.instance.preset = presetList_All.Find(a => (a.nameEnum == SaveLoadManager.instance.presetEnum));

        SceneManager.LoadScene("Game");
    }

    /// <summary>
    /// Starts a new run unless the preset's Next lock is showing. Saved player prefs are deleted
    /// and reloaded first. Only then are the pending menu choices (mode, preset, story level, AI
    /// level) copied into the live fields along with a fresh seed, so the reload can't overwrite
    /// them.
    /// </summary>
    public void ToGameSceneButton()
    {
        if(nextButtonLock_Preset.activeSelf)
        {
            return;
        }

        SoundManager.instance.ToMute();

        SaveLoadManager.instance.DeleteAll_PlayerPref();
        SaveLoadManager.instance.Load();

        SaveLoadManager.instance.isStandard = SaveLoadManager.instance.isStandard_MainSceneSelected;
        SaveLoadManager.instance.preset = presetList_All.Find(a => (a.nameEnum == SaveLoadManager.instance.presetEnum_MainSceneSelected));
        SaveLoadManager.instance.presetEnum = SaveLoadManager.instance.presetEnum_MainSceneSelected;
        // Random.Range with int arguments excludes its upper bound, so the seed falls in 0 to
        // int.MaxValue - 1.
        SaveLoadManager.instance.seed = UnityEngine.Random.Range(0, int.MaxValue);
        
        SaveLoadManager.instance.storyLevel = SaveLoadManager.instance.storyLevel_MainSceneSelected;
        SaveLoadManager.instance.aiLevel = SaveLoadManager.instance.aiLevel_MainSceneSelected;

        // Runs after storyLevel and aiLevel are written, so the sync sees the new run's values.
        SaveLoadManager.instance.StorySync();

        SceneManager.LoadScene("Game");
    }

    public void QuitButton()
    {
        Application.Quit();
    }

    /// <summary>
    /// Opens the settings panel through the static instance rather than this object, then syncs its
    /// shown values.
    /// </summary>
    public void Setting()
    {
        instance.setting.gameObject.SetActive(true);
        instance.setting.Sync();
    }





    /// <summary>
    /// Entry into standard mode, gated by the same Verified check as story levels above 0. It plays
    /// the title-out and AI-selection transitions, allows all three portraits and uses
    /// startMapList[5]. It shows Eins in the first folder, rebuilds the presets and clears the
    /// story Next lock. Then it selects an AI level from the cleared achievements.
    /// </summary>
    public void StandardButton()
    {
        if (AmazonManager.instance.playerInfoDataset.Get("Verified") != "True")
        {
            androidShop.gameObject.SetActive(true);
            return;
        }

        anim_mainTitleMobile.SetTrigger("MainTitle_Out");
        anim_AISelection.SetTrigger("In");
        anim_Stage.SetTrigger("Stage_Out");

        SaveLoadManager.instance.isTraining = false;

        // Must be set before SetPreset, because SetPreset and PresetButtonWork read it to choose
        // locks and clear effects.
        SaveLoadManager.instance.isStandard_MainSceneSelected = 1;

        nowPortraitIndex = 0;
        ablePortraitList.Clear();
        ablePortraitList.Add(PortraitNameEnum.Portrait_0_Eins);
        ablePortraitList.Add(PortraitNameEnum.Portrait_1_Dos);
        ablePortraitList.Add(PortraitNameEnum.Portrait_2_Null);

        SaveLoadManager.instance.startMap = startMapList[5];

        isFirstPortrait = true;
        nowPortraitName = ablePortraitList[0];
        InsPortrait();

        SetPreset();//내부에서 presetButton도 호출

        nextButtonLock_Story.SetActive(false);


        for (int i = 0; i < aiToggleList.Count; i++)
        {
            aiToggleList[i].isOn = false;
        }
        // clearedIndex ends as i - 20 for the highest i from 20 to 29 whose achievementList[i] is
        // set; it is not a count of cleared levels. Each aiClearList mark follows its own flag.
        // The toggle after clearedIndex is selected, capped at 9. Example: flags 20, 21 and 24
        // give clearedIndex 4 and select toggle 5. No flags give -1 and select 0, and all ten give
        // min(9, 10) = 9.
        int clearedIndex = -1;
        for (int i = 20; i < 30; i++)
        {
            if (SaveLoadManager.instance.achievementList[i])
            {
                clearedIndex = i - 20;
                aiClearList[i-20].gameObject.SetActive(true);
            }
            else
            {
                aiClearList[i - 20].gameObject.SetActive(false);
            }
        }
        // aiToggleList and aiClearList both need at least ten entries.
        aiToggleList[Mathf.Min(9, clearedIndex + 1)].isOn = true;

        // Stores the same AI level the toggle shows as the pending choice for ToGameSceneButton.
        AIButtonWork(Mathf.Min(9, clearedIndex + 1));
    }
}
