// Part of the host, the stand-in for the engine's player (the engine is not available here): the
// builders of the game's two scenes. Each creates the objects its scene holds, with the game's own
// components, and wires what their Awake, Start and handlers read. Art, sound and animation are
// blank placeholders; data sheets are empty instances of their sheet classes (their rows, the
// presets, maps, cards and enemies are content that is not shipped).
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        // What each object of the scene last built was given (on or off, texts), for the host's report.
        public static readonly Program.State Built = new Program.State();

        public static void Register()
        {
            Built.Clear();
            // The sound folders of Resources: a blank clip for every track and effect the game names.
            foreach (BGMNameEnum track in System.Enum.GetValues(typeof(BGMNameEnum)))
            {
                Resources.Register("BGMs/" + track, new AudioClip { name = track.ToString() });
            }
            foreach (SFXNameEnum effect in System.Enum.GetValues(typeof(SFXNameEnum)))
            {
                Resources.Register("SFXs/" + effect, new AudioClip { name = effect.ToString() });
            }
            // The effect prefabs: each carries the game's EffectInfo; their art is blank.
            foreach (EffectNameEnum effect in System.Enum.GetValues(typeof(EffectNameEnum)))
            {
                SceneFile.Prefab<EffectInfo>("Effects/" + effect);
            }
            Content.Register();
            EnginePlayer.RegisterScene("Main", () => Record(BuildMain));
            EnginePlayer.RegisterScene("Game", () => Record(BuildGame));
        }

        static void Record(System.Action build)
        {
            build();
            Built.Take(Program.Snapshot());
        }

        static void BuildMain()
        {
            Transform canvas = Canvas();
            BuildPersistentManagers();
            Character player = BuildSceneManagers(canvas).player;

            MainSceneManager main = SceneFile.Add<MainSceneManager>("MainSceneManager", canvas);
            main.player = player;
            main.Button_Continue.SetActive(true);
            main.setting = SceneFile.Add<Setting>("Setting", canvas);
            main.setting.languageToggleList = Many<Toggle>("LanguageToggle", 3, main.setting.transform);
            main.amazonInfo = SceneFile.Add<AmazonInfo>("AmazonInfo", canvas);
            main.storyToggleList = Many<Toggle>("StoryToggle", 5, main.transform);
            main.characterSheet = SceneFile.Sheet<CharacterSheet_Original>();
            // The preset folders (Eins, Dos, Null), root objects, cross into "Game" with their presets.
            foreach (string name in new[] { "Eins", "Dos", "Null" })
            {
                GameObject folder = SceneFile.New("PresetFolder_" + name);
                folder.AddComponent<DontDestroy>();
                main.presetFolderList.Add(folder);
            }
            Content.Presets(main.presetFolderList);

            // The selection screens: chapter, portrait, preset and seal texts, and a button per preset.
            main.storyChapter = Translater("StoryChapter", main.transform);
            main.storyDescription = Translater("StoryDescription", main.transform);
            main.portraitFolder_First.SetActive(true);
            main.portraitFolder_Last.SetActive(true);
            main.portraitTranslaterFirst_Name = Translater("PortraitFirst_Name", main.portraitFolder_First.transform);
            main.portraitTranslaterFirst_Description = Translater("PortraitFirst_Description", main.portraitFolder_First.transform);
            main.portraitTranslaterLast_Name = Translater("PortraitLast_Name", main.portraitFolder_Last.transform);
            main.portraitTranslaterLast_Description = Translater("PortraitLast_Description", main.portraitFolder_Last.transform);
            main.presetDescription = Translater("PresetDescription", main.transform);
            main.sealTranslater_Name = Translater("Seal_Name", main.transform);
            main.sealTranslater_Description = Translater("Seal_Description", main.transform);
            main.sealText_Name = main.sealTranslater_Name.GetComponent<TextMeshProUGUI>();
            main.sealText_Description = main.sealTranslater_Description.GetComponent<TextMeshProUGUI>();
            for (int i = 0; i < 5; i++)
            {
                main.storySpriteList.Add(new Sprite { name = "Story_" + i });
            }
            main.startMapList = new List<MapNameEnum> { MapNameEnum.Map_1_Story1Sector1, MapNameEnum.Map_2_Story2Sector1,
                MapNameEnum.Map_4_Story3Sector1, MapNameEnum.Map_7_Story4Sector1, MapNameEnum.Map_11_Story5Sector1, MapNameEnum.Map_16_Standard1_Green };
            for (int i = 0; i < 6; i++)
            {
                Transform button = SceneFile.New("PresetButton_" + i, main.transform).transform;
                main.presetNameList.Add(Translater("Name", button));
                main.presetLockList.Add(SceneFile.New("Lock", button, false));
                main.presetCursorList.Add(SceneFile.New("Cursor", button, false));
                main.presetCursorImageList.Add(SceneFile.Add<Image>("CursorImage", button));
                main.presetImageList.Add(SceneFile.Add<Image>("Image", button));
            }
            main.presetCursorColorList = new List<Color> { Color.white, Color.black };
            for (int i = 0; i < 3; i++)
            {
                main.packSpriteList.Add(new Sprite { name = "Pack_" + i });
            }
            BuildMainTools(main, canvas);
        }

        // A text that shows translation row `index`: a Translater on an object holding its text.
        static Translater Translater(string name, Transform parent)
        {
            GameObject go = SceneFile.New(name, parent);
            go.AddComponent<TextMeshProUGUI>();
            return go.AddComponent<Translater>();
        }

        static void BuildGame()
        {
            Transform canvas = Canvas();
            GameSceneManager game = BuildSceneManagers(canvas);
            BuildCardViews(game, canvas);
            game.log = SceneFile.Add<Log>("Log", canvas);
            SceneFile.Add<AchievementManager>("AchievementManager");
            // The battle: the player's AI (its own owner), the slots of both sides (the player's
            // on keys Q W E R T), the HP bars, the timeline's folders and the camera.
            game.player.ai = game.player.gameObject.AddComponent<AI>();
            SceneFile.Fill(game.player.ai);
            game.player.ai.owner = game.player;
            game.player.ai.caseMany = 50;
            KeyCode[] keys = { KeyCode.Q, KeyCode.W, KeyCode.E, KeyCode.R, KeyCode.T };
            for (int i = 0; i < 5; i++)
            {
                Slot slot = game.slotList[i];
                slot.key = keys[i];
                slot.slotHelper = SceneFile.Add<SlotHelper>("SlotHelper", slot.transform);
                slot.slotHelper.slot = slot;
                slot.slotHelper.colorList = new List<Color> { Color.white, Color.white, Color.white, Color.white };
            }
            game.slotList_Enemy = Slots("EnemySlot", game.transform, false);
            game.barHP_Player = BarHP("BarHP_Player", canvas);
            game.barHP_Enemy = BarHP("BarHP_Enemy", canvas);
            game.enemySheet_Original = Content.EnemySheet();
            for (int i = 0; i < 3; i++)
            {
                game.packSpriteList.Add(new Sprite { name = "Pack_" + i });
            }
            game.slotTempFolder.SetActive(true);
            SceneFile.Add<Camera>("Main Camera");

            // Training: the stage screen (shown by MapManager.Start in training), its stage button
            // prefab, a category list a sheet row, and the player's own preset in the scene,
            // which each stage replaces with its own.
            game.player.preset = Content.Preset(game.player.gameObject, PresetNameEnum.Null, Content.PlayerModel);
            game.player.preset.nameIndex = 0;
            game.trainingEdit = SceneFile.Add<TrainingEdit>("TrainingEdit", canvas);
            game.trainingEdit.gameObject.SetActive(false);
            TrainingEdit_Stage stage = SceneFile.Prefab<TrainingEdit_Stage>("Prefabs/TrainingStageButton");
            stage.clearCursor.SetActive(false);
            game.trainingEdit.stageButtonPrefab = stage.gameObject;
            game.trainingEdit.stageListFolder.SetActive(true);
            game.trainingEdit.imageFolder.SetActive(true);
            game.trainingEdit.node = SceneFile.Add<Map_Node>("TrainingNode", game.trainingEdit.transform);
            game.trainingEdit.node.groupIndex = 0;
            for (int i = 0; i < 3; i++)
            {
                game.trainingEdit.trainingSheetList.Add(Content.TrainingSheet());
            }
            game.trainingEdit.indexList_Basic = new List<int> { 0 };
            game.trainingEdit.indexList_Application = new List<int> { 1 };
            game.trainingEdit.indexList_Tips = new List<int> { 2 };
            game.trainingEdit.toggleList = Many<Toggle>("CategoryToggle", 3, game.trainingEdit.transform);

            game.tester = SceneFile.Add<Tester>("Tester", canvas);
            SceneFile.Add<StageSlowEffectController>("StageSlowEffectController", canvas);

            // The map: its folders (the helper nodes of Voronoi and hull stay hidden), the day
            // strip, the node info panel and a name and description row per node kind.
            MapManager map = SceneFile.Add<MapManager>("MapManager", canvas);
            map.canvas = canvas.GetComponent<Canvas>();
            map.mapFolder.SetActive(true);
            foreach (GameObject folder in new[] { map.areaFolder, map.lineFolder, map.lineFolder_Glow, map.nodeFolder, map.nodeFolder_NoVisible })
            {
                folder.transform.SetParent(map.mapFolder.transform, false);
                folder.SetActive(folder != map.nodeFolder_NoVisible);
            }
            map.skyFolder.SetActive(true);
            map.cloudFolder.SetActive(true);
            map.voronoi = SceneFile.Add<HullDelaunayVoronoi.MapVoronoi2D>("Voronoi", map.transform);
            map.hull = SceneFile.Add<HullDelaunayVoronoi.MapConvexHull2D>("Hull", map.transform);
            map.timeline_Map = SceneFile.Add<Timeline_Map>("Timeline_Map", canvas);
            map.timeline_Map.translater_SurvivedTimeEffect = Translater("SurvivedTimeEffect", map.timeline_Map.transform);
            map.nodeInfo = SceneFile.Add<NodeInfoUI>("NodeInfo", canvas);
            map.nodeInfo.translater_name = Translater("Name", map.nodeInfo.transform);
            map.nodeInfo.translater_description = Translater("Description", map.nodeInfo.transform);
            foreach (NodeNameEnum kind in System.Enum.GetValues(typeof(NodeNameEnum)))
            {
                map.nodeTranslationInfoList.Add(new MapManager.NodeTranslationInfo { nodeNameEnum = kind });
            }

            // Events: the situation panel's folder and sheets (generation reads the sheets before
            // SituationManager.Setting picks the language's).
            SituationManager situations = SceneFile.Add<SituationManager>("SituationManager", canvas);
            situations.situationFolder.transform.SetParent(canvas, false);
            for (int i = 0; i < 3; i++)
            {
                situations.situationSheetList.Add(Content.SituationSheet());
                situations.scriptSheetList.Add(SceneFile.Sheet<ScriptSheet_Original>());
            }
            situations.situationSheet_Original = situations.situationSheetList[0];
            situations.scriptSheet_Original = situations.scriptSheetList[0];
            BuildGameTools(game, canvas);
        }

        // SaveLoadManager, SoundManager, CardManager and AmazonManager stay across scene loads.
        static void BuildPersistentManagers()
        {
            SaveLoadManager save = SceneFile.Add<SaveLoadManager>("SaveLoadManager");
            save.achievementList = new List<bool>(new bool[52]);
            save.clearedAILevelList = new List<int>(new int[18]);
            save.trainingList = new List<bool>(new bool[Content.TrainingSheet().dataArray.Length]);
            save.translationSheet_Original = Content.TranslationSheet();
            for (int i = 0; i < 3; i++)
            {
                save.fontList.Add(new TMP_FontAsset());
                save.fontList_font.Add(new Font());
            }

            SoundManager sound = SceneFile.Add<SoundManager>("SoundManager");
            sound.soundPrefab = SceneFile.Prefab<AudioSource>("Prefabs/SoundPrefab").gameObject;
            sound.soundPrefab_SFX = SceneFile.Prefab<AudioSource>("Prefabs/SoundPrefab_SFX").gameObject;
            sound.mixer_BGM = sound.mixer_BGMMain;

            CardManager cards = SceneFile.Add<CardManager>("CardManager");
            cards.seperatorArray = new[] { '_' };
            foreach (SaveLoadManager.LanguageEnum language in System.Enum.GetValues(typeof(SaveLoadManager.LanguageEnum)))
            {
                cards.cardSheetList_Original_Short.Add(Content.CardSheet(language));
                cards.cardSheetList_Original_Long.Add(Content.CardSheet(language));
            }
            // Colours and sprites by tier, card type and background kind (blank art).
            cards.tierColorList = new List<Color> { Color.white, Color.white, Color.white, Color.white };
            for (int i = 0; i < 11; i++)
            {
                cards.signatureSpriteList.Add(new Sprite { name = "Signature_" + i });
                cards.signatureColorList.Add(Color.white);
                cards.backColorList.Add(Color.white);
                cards.decoSpriteList_Up.Add(new Sprite { name = "DecoUp_" + i });
                cards.decoSpriteList_Down.Add(new Sprite { name = "DecoDown_" + i });
            }
            for (int i = 0; i < 3; i++)
            {
                cards.cardBackgroundList.Add(new Sprite { name = "Background_" + i });
            }

            SceneFile.Add<AmazonManager>("AmazonManager").gameObject.AddComponent<DontDestroy>();
        }

        // The managers both scenes hold.
        static GameSceneManager BuildSceneManagers(Transform canvas)
        {
            ConditionManager conditions = SceneFile.Add<ConditionManager>("ConditionManager");
            conditions.conditionFolder.SetActive(true);
            conditions.conditionFolder_Trigger.SetActive(true);
            conditions.conditionFolder_Special.SetActive(true);
            conditions.cardTagFolder.SetActive(true);
            Content.Conditions(conditions);

            GameSceneManager game = SceneFile.Add<GameSceneManager>("GameSceneManager", canvas);
            game.player = SceneFile.Add<Character>("Player", canvas);
            game.player.isPlayer = true;
            game.slotList = Slots("Slot", game.transform, true);
            game.deckEdit = SceneFile.Add<DeckEdit>("DeckEdit", canvas);

            TimeManager time = SceneFile.Add<TimeManager>("TimeManager", canvas);
            time.timeline = SceneFile.Add<Timeline>("Timeline", time.transform);
            time.timeline.secondBlockFolder.SetActive(true);
            time.timeline.helperFolder.SetActive(true);
            time.nowFlow = SceneFile.Add<Flow>("Flow", time.transform);
            time.nowFlow.nowTask = new Task("", 0f);

            SceneFile.Add<EffectManager>("EffectManager", canvas);
            return game;
        }

        // Five slots of one side, each showing up to three cards.
        static List<Slot> Slots(string name, Transform parent, bool isPlayer)
        {
            List<Slot> slots = Many<Slot>(name, 5, parent);
            for (int i = 0; i < slots.Count; i++)
            {
                slots[i].index = i;
                slots[i].isPlayer = isPlayer;
                slots[i].cardInfoPosList = new List<Vector3> { Vector3.zero, Vector3.zero, Vector3.zero };
                if (!isPlayer)
                {
                    slots[i].slotIcon = null;
                }
            }
            return slots;
        }

        // An HP bar: its texts, the name and the three status icons.
        static Bar_HP BarHP(string name, Transform parent)
        {
            Bar_HP bar = SceneFile.Add<Bar_HP>(name, parent);
            bar.nameTranslater = Translater("Name", bar.transform);
            bar.charge_waste = SceneFile.Add<StatusInfo>("Charge_Waste", bar.transform);
            bar.haste_slow = SceneFile.Add<StatusInfo>("Haste_Slow", bar.transform);
            bar.strong_weak = SceneFile.Add<StatusInfo>("Strong_Weak", bar.transform);
            return bar;
        }

        // The screen-space canvas sits at the centre of the screen, as the engine places it.
        static Transform Canvas()
        {
            Transform canvas = SceneFile.Add<Canvas>("Canvas").transform;
            canvas.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            return canvas;
        }

        static List<T> Many<T>(string name, int count, Transform parent) where T : Component
        {
            List<T> list = new List<T>();
            for (int i = 0; i < count; i++)
            {
                list.Add(SceneFile.Add<T>(name + "_" + i, parent));
            }
            return list;
        }
    }
}
