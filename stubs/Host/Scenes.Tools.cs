// Part of the host, the stand-in for the engine's player (the engine is not available here): the
// development tools and mobile helpers the scenes hold, built with the game's own components as
// the editor would place them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void BuildMainTools(MainSceneManager main, Transform canvas)
        {
            // The mobile title keeps its place and size.
            main.MainTitle_Mobile.AddComponent<Mobile_UISize>().scale = 1;
        }

        static void BuildGameTools(GameSceneManager game, Transform canvas)
        {
            BuildTester(game.tester);

            // Balance maths (keys A and S): the lists its reckoning indexes, sized as it reads them
            // (cast times 0 to 10, status amounts and slow times up to 9, cast counts up to 5).
            MathManager math = SceneFile.Add<MathManager>("MathManager", canvas);
            foreach (List<float> list in new[] { math.avgRealTime, math.numberOfCasttime, math.n, math.numerator, math.denominator,
                math.convertTime, math.dmgImmune1, math.dmgImmune2, math.crossedDmgImmuneTime })
            {
                list.AddRange(new float[11]);
            }
            foreach (List<float> list in new[] { math.hastePropList, math.slowPropList, math.slowTimeDps, math.tempChargeDpsScore })
            {
                list.AddRange(new float[10]);
            }
            math.castManyCt.AddRange(new float[6]);
            math.checkList_Casttime.AddRange(new bool[11]);
            math.zeroCounter.AddRange(new int[11]);

            // Card value curves: points made from a blank point prefab, coloured by the gradient.
            // The designer's inputs: a reference card of 6 damage in 1 second cast once (ratio 1),
            // a power of 100 with one factor of 0.5, a total of 10 and cast times of 1 to 3.
            Calculate calculate = SceneFile.Add<Calculate>("Calculate");
            calculate.pointPrefab.AddComponent<MeshRenderer>();
            calculate.grad = new Gradient();
            calculate.number_Reverse = 6;
            calculate.time_Reverse = 1;
            calculate.many_Reverse = 1;
            calculate.power_Origin = 100;
            calculate.factorList.Add(0.5f);
            calculate.totalMin = calculate.totalMax = 10;
            calculate.timeMin = 1;
            calculate.timeMax = 3;

            // Card images: the library screen is the object named "Library"; each card is drawn on
            // the target canvas by the render camera into its texture, and saved on the desktop.
            game.deckEdit.libraryPart.name = "Library";
            Library2PNG capturer = SceneFile.Add<Library2PNG>("Library2PNG");
            capturer.TargetCanvas = SceneFile.Add<Canvas>("TargetCanvas", capturer.transform).gameObject;
            capturer.MyRenderTexture.width = 560;
            capturer.MyRenderTexture.height = 906;
            capturer.RenderCamera.targetTexture = capturer.MyRenderTexture;
            capturer.SaveLocation = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop, System.Environment.SpecialFolderOption.DoNotVerify);

            // Content helpers: enum entries in index order, card prefab names and enemy prefabs
            // from the sheets.
            SceneFile.Add<EnumMaker>("EnumMaker");
            CardMaker cardMaker = SceneFile.Add<CardMaker>("CardMaker");
            cardMaker.CardSheet_Original = CardManager.instance.cardSheetList_Original_Short[0];
            EnemyPrefabMaker enemyMaker = SceneFile.Add<EnemyPrefabMaker>("EnemyPrefabMaker");
            enemyMaker.enemySheet = game.enemySheet_Original;
            enemyMaker.cardSheet = CardManager.instance.cardSheetList_Original_Short[0];

            // The audio tests of the main and battle music, each on an object with its main and
            // battle sources (main first), and the snapshots of a test mixer whose exposed
            // parameters are mainVol and battleVol.
            SnapshotTest snapshotTest = SceneFile.Add<SnapshotTest>("SnapshotTest");
            AudioMixerTest mixerTest = SceneFile.Add<AudioMixerTest>("AudioMixerTest");
            foreach (GameObject test in new[] { snapshotTest.gameObject, mixerTest.gameObject })
            {
                test.AddComponent<AudioSource>();
                test.AddComponent<AudioSource>();
            }
            mixerTest.snapshots = new[] { snapshotTest.mainSnapshot, snapshotTest.battleSnapshot };

            // Mobile: the battle's cameras draw into the general image and the pack's camera into
            // the pack image, at the texture of the quality option (0 to 5).
            List<RenderTexture> general = Textures("MobileGeneral");
            MobileCamera(game.camera_General.gameObject, false, general);
            MobileCamera(game.camera_Character.gameObject, false, general);
            MobileCamera(SceneFile.Add<Camera>("CardPackCamera", game.cardPack.transform).gameObject, true, Textures("CardPack"));
        }

        // The tester, off until the editor's isTestingMode is ticked: five slots and fifteen cards a
        // side (30 results a match), attack types for the first three slots and defence types for
        // the rest, a summary row per type, CSV columns split at commas, and the first enemy.
        static void BuildTester(Tester tester)
        {
            tester.splitCharArray = new[] { ',' };
            tester.AList = new List<CardType> { CardType.A1, CardType.A2, CardType.A3 };
            tester.DList = new List<CardType> { CardType.D1, CardType.D2, CardType.D3 };
            for (int i = 0; i < 5; i++)
            {
                tester.slotDataList_Player.Add(new SlotData(CardType.Null));
                tester.slotDataList_Enemy.Add(new SlotData(CardType.Null));
            }
            for (int i = 0; i < 15; i++)
            {
                tester.cardDataList_Player.Add(new CardData());
                tester.cardDataList_Enemy.Add(new CardData());
            }
            foreach (CardType type in new[] { CardType.A1, CardType.A2, CardType.A3, CardType.D1, CardType.D2, CardType.D3 })
            {
                tester.calculateResultList.Add(new CalculateResult(type, 0, 0, 0));
            }
            tester.result = new TestResult(0);
            tester.showResult = new TestResult(0);
            tester.enemyNameListIndex = 1;
        }

        static List<RenderTexture> Textures(string name)
        {
            List<RenderTexture> textures = new List<RenderTexture>();
            for (int i = 0; i < 6; i++)
            {
                textures.Add(new RenderTexture { name = name + "_Quality" + i });
            }
            return textures;
        }

        static void MobileCamera(GameObject camera, bool isForPack, List<RenderTexture> textures)
        {
            camera.AddComponent<Kino.Bloom>();
            Mobile_Camera mobile = camera.AddComponent<Mobile_Camera>();
            mobile.isForPack = isForPack;
            mobile.textureList = textures;
        }
    }
}
