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
    public static class Scenes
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
        }

        static void BuildGame()
        {
            Transform canvas = Canvas();
            GameSceneManager game = BuildSceneManagers(canvas);
            game.deckEdit = SceneFile.Add<DeckEdit>("DeckEdit", canvas);
            game.cardPack = SceneFile.Add<CardPack>("CardPack", canvas);
            game.log = SceneFile.Add<Log>("Log", canvas);
            SceneFile.Add<AchievementManager>("AchievementManager");
            Debug.Log("Game scene: the map, enemy, card and training content is not shipped, so the scene holds its managers only.");
        }

        // SaveLoadManager, SoundManager, CardManager and AmazonManager stay across scene loads.
        static void BuildPersistentManagers()
        {
            SaveLoadManager save = SceneFile.Add<SaveLoadManager>("SaveLoadManager");
            save.achievementList = new List<bool>(new bool[52]);
            save.clearedAILevelList = new List<int>(new int[18]);
            save.translationSheet_Original = SceneFile.Sheet<TranslationSheet_Original>();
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
            for (int i = 0; i < 3; i++)
            {
                cards.cardSheetList_Original_Short.Add(SceneFile.Sheet<CardSheet_Original>());
                cards.cardSheetList_Original_Long.Add(SceneFile.Sheet<CardSheet_Original>());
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
            for (int i = 0; i < 3; i++)
            {
                conditions.originalConditionList.Add(SceneFile.Sheet<ConditionSheet_Original>());
            }
            conditions.originalCondition_Refrence = SceneFile.Sheet<ConditionSheet_Original>();

            GameSceneManager game = SceneFile.Add<GameSceneManager>("GameSceneManager", canvas);
            game.player = SceneFile.Add<Character>("Player", canvas);
            game.player.isPlayer = true;
            game.slotList = Many<Slot>("Slot", 5, game.transform);

            TimeManager time = SceneFile.Add<TimeManager>("TimeManager", canvas);
            time.timeline = SceneFile.Add<Timeline>("Timeline", time.transform);

            SceneFile.Add<EffectManager>("EffectManager", canvas);
            return game;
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
