/*
 * Grants achievements from battle, map and run results. Each check method tests state held by
 * GameSceneManager, MapManager and SaveLoadManager and passes an achievement as a (group, slot)
 * pair to SetAchievement. SetAchievement flattens the pair to (group - 1) × 32 + slot, skips ids
 * already set in SaveLoadManager.achievementList and otherwise asks SaveLoadManager to save the
 * id. Other code reaches the class through the static instance set by the first object to run
 * Awake.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;
using Steamworks;
using System;

public class AchievementManager : MonoBehaviour
{
    public int [] scoreArray;
    static System.Threading.Timer timer1;
    public static AchievementManager instance;
    /// <summary>
    /// Written by CheckUnlocked with Steam's unlocked state for the last id queried.
    /// </summary>
    bool isUnlocked;

    void Awake()
    {
        // Only the first instance is stored; later ones leave it unchanged.
        if (instance == null)
        {
            instance = this;
        }
    }
   
    void Start()
    {

    }
    void Update()
    {
        
    }
    public void Check_MapClear()
    {

    }
    public void UnlockSteamAchievment(string ID)
    {
    }
    public void CheckUnlocked(string ID)
    {
        SteamUserStats.GetAchievement(ID, out isUnlocked);
    }
    public void SetAchievement(int index, int index2)
    {
        // E.g. (1, 7) gives id 7 and (2, 16) gives id 48.
        if(SaveLoadManager.instance.achievementList[(index - 1) * 32 + index2]) return;
        SaveLoadManager.instance.SaveAchievement_Steam((index - 1) * 32 + index2);
        if (!SteamManager.Initialized) return;
    }

    public void BattleCheck()
    {
        // Nothing is granted in training. Each condition is checked on its own, so one battle can
        // grant several achievements.
        if(SaveLoadManager.instance.isTraining) return;

        if (GameSceneManager.instance.player.health == 1)
        {
            SetAchievement(1, 6);
            Debug.Log("1_6");
        }
        if (GameSceneManager.instance.enemy.health == 0)
        {
            if (TimeManager.instance.timeline.GetTime(true, 0) == 0)
            {
                SetAchievement(1, 7);
                Debug.Log("1_7");
            }
        }
        if (GameSceneManager.instance.player.shield > 0)
        {
            SetAchievement(1, 10);
            Debug.Log("1_10");
        }
        if (GameSceneManager.instance.player.health == GameSceneManager.instance.player.healthMax)
        {
            SetAchievement(1, 15);
            Debug.Log("1_15");
        }

        // noCard stays true when every slot list is empty, or when there are no slot lists.
        bool noCard = true;
        for (int i = 0; i < GameSceneManager.instance.player.cardListList_Slot.Count; i++)
        {
            if (GameSceneManager.instance.player.cardListList_Slot[i].cardList.Count != 0) noCard = false;
        }
        if (noCard == true)
        {
            SetAchievement(1, 18);
            Debug.Log("1_18");
        }
    }
    public void UseCheck()
    {
        SetAchievement(1, 5);
        Debug.Log("1_5");
    }

    public void ClearCheck()
    {
        //스토리모드 클리어
        
        if (MapManager.instance.nowMapEnum == MapNameEnum.Map_1_Story1Sector1)
        {
            SetAchievement(1, 0);
            SaveLoadManager.instance.SaveStoryCleared_Steam(1);
            Debug.Log("1_0");
        }
        if (MapManager.instance.nowMapEnum == MapNameEnum.Map_3_Story2Sector2)
        {
            SetAchievement(1, 1);
            SaveLoadManager.instance.SaveStoryCleared_Steam(2);
            Debug.Log("1_1");
        }
        if (MapManager.instance.nowMapEnum == MapNameEnum.Map_6_Story3Sector3)
        {
            SetAchievement(1, 2);
            SaveLoadManager.instance.SaveStoryCleared_Steam(3);
            Debug.Log("1_2");
        }
        if (MapManager.instance.nowMapEnum == MapNameEnum.Map_10_Story4Sector4)
        {
            SetAchievement(1, 3);
            SaveLoadManager.instance.SaveStoryCleared_Steam(4);
            Debug.Log("1_3");
        }
        if (MapManager.instance.nowMapEnum == MapNameEnum.Map_15_Story5Sector5)
        {
            SetAchievement(1, 4);
            SaveLoadManager.instance.SaveStoryCleared_Steam(5);
            Debug.Log("1_4");
        }
        //1단계 클리어 + 1_20 ~ 1_29
        if (GameSceneManager.instance.isStandard)
        {
            // A clear at aiLevel n grants slots 20 through 20 + n, e.g. aiLevel 3 grants 20 to 23,
            // so lower tiers are filled in as well.
            for (int i = 0; i < SaveLoadManager.instance.aiLevel + 1; i++)
            {
                SetAchievement(1, 20 + i);
                Debug.Log("1_20 ~ 1_29");                
            }


            if (GameSceneManager.instance.player.slotDataList[3].cardType == 0 && GameSceneManager.instance.player.slotDataList[4].cardType == 0)
            {
                SetAchievement(1, 8);
                Debug.Log("1_8");
            }

            // These preset checks match substrings of the enum name, so more than one can apply.
            if (GameSceneManager.instance.player.preset.nameEnum.ToString().Contains("Eins"))
            {
                SetAchievement(1, 9);
                Debug.Log("1_9");
            }

            if (GameSceneManager.instance.player.preset.nameEnum.ToString().Contains("Dos"))
            {
                SetAchievement(1, 11);
                Debug.Log("1_11");
            }

            if (GameSceneManager.instance.player.preset.nameEnum.ToString().Contains("Null"))
            {
                SetAchievement(1, 17);
                Debug.Log("1_17");
            }

            if (SaveLoadManager.instance.eliteKill == 0)
            {
                SetAchievement(1, 12);
                Debug.Log("1_12");
            }
            if (GameSceneManager.instance.player.cardDataList_Slot.Count == 15)
            {
                SetAchievement(1, 14);
                Debug.Log("1_14");
            }
            if (GameSceneManager.instance.player.cardDataList_Inventory == null || GameSceneManager.instance.player.cardDataList_Inventory.Count == 0)
            {
                SetAchievement(1, 16);
                Debug.Log("1_16");
            }


            // isMade ends true if any slot is Null-typed or two slots share a cardType, so 1_19
            // needs every slot typed and all types different. The break leaves only the inner
            // loop, which doesn't change the result.
            bool isMade = false;

            if (!GameSceneManager.instance.player.slotDataList.Exists(a => a.cardType == CardType.Null))
            {
                for (int i = 0; i < GameSceneManager.instance.player.slotDataList.Count; i++)
                {
                    for (int ii = 0; ii < GameSceneManager.instance.player.slotDataList.Count; ii++)
                    {
                        if (i == ii) continue;

                        if (GameSceneManager.instance.player.slotDataList[i].cardType == GameSceneManager.instance.player.slotDataList[ii].cardType)
                        {
                            isMade = true; break;
                        }
                    }
                }
            }
            else isMade = true;

            if (!isMade)
            {
                SetAchievement(1, 19);
                Debug.Log("1_19");
            }

            // The preset number is the second '_'-separated part of the enum name, e.g.
            // Preset_1_EinsTime gives 1.
            SaveLoadManager.instance.SaveClearedAILevel_Steam(int.Parse(SaveLoadManager.instance.presetEnum.ToString().Split('_', '_')[1]), SaveLoadManager.instance.aiLevel);

            // At aiLevel 9, preset n maps to flat id 30 + n: presets 0 and 1 use group 1 slots 30
            // and 31, and preset n ≥ 2 uses (2, n - 2), which is 32 + n - 2. E.g. preset 7 gives
            // (2, 5), id 37.
            if (SaveLoadManager.instance.aiLevel == 9)
            {
                switch (SaveLoadManager.instance.presetEnum)
                {
                    case PresetNameEnum.Preset_0_EinsDefault:                        
                            SetAchievement(1, 30);
                        break;
                    case PresetNameEnum.Preset_1_EinsTime:                        
                            SetAchievement(1, 31);                    
                        break;
                    default:
                        SetAchievement(2, int.Parse(SaveLoadManager.instance.presetEnum.ToString().Split('_', '_')[1]) - 2);                        

                        break;
                }

                // The flat-id groups 30–35, 36–41 and 42–47 (presets 0–5, 6–11 and 12–17) grant
                // (2, 16) to (2, 18), ids 48–50; holding all three grants (2, 19).
                if (SaveLoadManager.instance.achievementList[30] && SaveLoadManager.instance.achievementList[31] && SaveLoadManager.instance.achievementList[32] && SaveLoadManager.instance.achievementList[33]
                    && SaveLoadManager.instance.achievementList[34] && SaveLoadManager.instance.achievementList[35])
                {
                    SetAchievement(2, 16);
                }
                if (SaveLoadManager.instance.achievementList[36] && SaveLoadManager.instance.achievementList[37] && SaveLoadManager.instance.achievementList[38] && SaveLoadManager.instance.achievementList[39]
                    && SaveLoadManager.instance.achievementList[40] && SaveLoadManager.instance.achievementList[41])
                {
                    SetAchievement(2, 17);
                }
                if (SaveLoadManager.instance.achievementList[42] && SaveLoadManager.instance.achievementList[43] && SaveLoadManager.instance.achievementList[44] && SaveLoadManager.instance.achievementList[45]
                    && SaveLoadManager.instance.achievementList[46] && SaveLoadManager.instance.achievementList[47])
                {
                    SetAchievement(2, 18);
                }
                if (SaveLoadManager.instance.achievementList[48] && SaveLoadManager.instance.achievementList[49] && SaveLoadManager.instance.achievementList[50])
                {
                    SetAchievement(2, 19);
                }
            }
        }
    }

    public void PackCheck()
    {
        // A card pack at level 20 grants 1_13.
        if (GameSceneManager.instance.cardPack.level == 20)
        {
            SetAchievement(1, 13);
            Debug.Log("1_13");            
        }
    }


}
