using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The development tools: the balance tester writing and reading its CSV files on the
    // desktop, the balance maths (keys A and S, and the value curves), the enemy prefab maker and
    // the card-image export.
    public class ToolTests : BattleTest
    {
        const int Strike = 11, Recoil = 12, Patch = 13, BasicAttack = 140;

        // The tools write to the desktop folder the system names; here a scratch one.
        static readonly string Desktop = Path.Combine(Folder, "home", "Desktop");

        public ToolTests()
        {
            System.Environment.SetEnvironmentVariable("HOME", Path.Combine(Folder, "home"));
            System.Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Desktop);
            if (Directory.Exists(Desktop))
            {
                Directory.Delete(Desktop, true);
            }
            Directory.CreateDirectory(Desktop);
        }

        // A new chapter-0 run whose "Game" scene starts with the tester ticked on (as in the
        // editor, before the scene starts) and the player playing by its own AI.
        void StartTestingRun()
        {
            StartMain();
            MainSceneManager.instance.StoryButton();
            Random.InitState(1);
            MainSceneManager.instance.ToGameSceneButton();
            game = GameSceneManager.instance;
            game.tester.isTestingMode = true;
            game.player.isAIMode = true;
            EnginePlayer.Frame();
        }

        // A run's map with the deck editor's library open.
        static void OpenLibrary()
        {
            StartNewRun();
            GameSceneManager.instance.DeckEditButton(true);
            GameSceneManager.instance.deckEdit.LibrarySync();
            EnginePlayer.Frame();
        }

        [Fact]
        public void TesterWritesEachFinishedMatchToTheDesktop()
        {
            StartTestingRun();
            Click();
            EnginePlayer.RunSeconds(8);
            MapManager.instance.nodeList.Find(n => n.nodeNameEnum == NodeNameEnum.Node_2_Start).OnPointerClick(null);
            string file = Path.Combine(Desktop, "Test.csv");
            for (int i = 0; i < 30 && !File.Exists(file); i++)
            {
                EnginePlayer.RunSeconds(1);
            }

            // One row per card of both random decks (15 a side): index, then deck and use counts
            // for the winner's side and the loser's. Each card counts once, on its side.
            float[][] rows = File.ReadAllLines(file).Select(l => l.Split(',').Select(float.Parse).ToArray()).ToArray();
            Assert.Equal(30, rows.Length);
            Assert.All(rows, r => Assert.Equal(7, r.Length));
            Assert.All(rows, r => Assert.Contains((int)r[0], new[] { Strike, Recoil, Patch }));
            Assert.Equal(15, rows.Sum(r => r[1] + r[5]));
            Assert.Equal(15, rows.Sum(r => r[2] + r[6]));
            // No side dies in testing mode: the next match begins with new decks.
            Assert.True(game.isBattleNow);
        }

        [Fact]
        public void FromExcelAddsUpEachCardsRowsAndShowRanksItByWinRatio()
        {
            StartTestingRun();
            // The first line is skipped as a header: card index, deck win, deck loss, uses in wins,
            // uses in losses, used in a win, used in a loss.
            File.WriteAllLines(Path.Combine(Desktop, "Test.csv"), new[]
            {
                "index,deck_Win,deck_Lose,useMany_Win,useMany_Lose,count_Win,count_Lose",
                "11,0,0,2,0,1,0",
                "12,0,0,1,1,1,1",
                "11,1,0,0,0,0,0",
            });
            Tester tester = game.tester;

            tester.FromExcel();

            TestResult strike = tester.dataResultList[Strike];
            Assert.Equal(new[] { 1f, 0, 2, 0, 1, 0 }, new[] { strike.deck_Win, strike.deck_Lose, strike.useMany_Win, strike.useMany_Lose, strike.count_Win, strike.count_Lose });
            // Strike won both its games and was cast 2 of its 2 x 2 casts; Recoil won 1 of 2.
            Assert.Equal(1f, strike.winRatio);
            Assert.Equal(0.5f, strike.manyRatio);
            Assert.Equal(0.5f, tester.dataResultList[Recoil].winRatio);
            CalculateResult a1 = tester.calculateResultList.Single(c => c.type == CardType.A1);
            Assert.Equal(2, a1.many);
            Assert.Equal(0.75f, a1.winRate);
            Assert.Equal(Strike, tester.sortedList[0]);
            Assert.Equal(Recoil, tester.sortedList[1]);

            tester.showIndex = Recoil;
            tester.Show();
            Assert.Equal(2, tester.ranking);
            Assert.Same(tester.dataResultList[Recoil], tester.showResult);
        }

        [Fact]
        public void KeysAThenSRankTheLibraryCards()
        {
            OpenLibrary();
            MathManager math = GameObject.Find("MathManager").GetComponent<MathManager>();

            Key(KeyCode.A);
            Key(KeyCode.S);

            // Strike deals 4 + 6 twice; Recoil's damage hits its owner and counts against it;
            // Patch deals nothing, and the basic attack (tier -1) is left out: both unranked.
            Assert.Equal(new[] { Strike, Recoil, Patch, BasicAttack }, math.cardList_Original.Select(c => c.cardIndex));
            Assert.Equal(new[] { 20f, -5, 0, 0 }, math.totalScore);
            Assert.Equal(new[] { 1, 2, 0, 0 }, math.rankingValue_KJ);
            Assert.Equal(100f, math.cardList_Original[0].value_KJ);
        }

        [Fact]
        public void CalculatePlacesAPointForEachNumberAndTimeCastAtLeastOnce()
        {
            StartNewRun();
            Calculate calculate = GameObject.Find("Calculate").GetComponent<Calculate>();

            // Power 50 over a total of 10 is 5 a second: 5, 10 and 15 in 1, 2 and 3 seconds, that
            // is 2, 1 and 0.67 casts of 10; the last is below 0.75 and gets no point.
            Assert.Equal(1f, calculate.ratio_Reverse);
            Assert.Equal(50f, calculate.power);
            Assert.Equal(new[] { 5f, 10, 15 }, calculate.numberList);
            Vector3[] points = EnginePlayer.AllSceneObjects().Where(go => go.name == "pointPrefab(Clone)").Select(go => go.transform.position).ToArray();
            Assert.Equal(new[] { new Vector3(5, 1, 2), new Vector3(10, 2, 1) }, points);
        }

        [Fact]
        public void EnemyPrefabMakerBuildsTheNextEnemyFromItsSheetRows()
        {
            StartNewRun();
            EnemyPrefabMaker maker = GameObject.Find("EnemyPrefabMaker").GetComponent<EnemyPrefabMaker>();
            // Enemy 1's own row, a row of index 0 that adds to it, and enemy 2's row.
            EnemySheet_OriginalData first = EnemyRow(1, "SlimeBlue", "Strike", 0, "");
            first.HP = 30;
            first.Lv = 1;
            first.Casemany = 50;
            first.AGGRESSION = Aggression.Aggro;
            maker.enemySheet = SceneFile.Sheet<EnemySheet_Original>();
            maker.enemySheet.dataArray = new[] { first, EnemyRow(0, "", "Random", 1, "D1"), EnemyRow(2, "SlimeGreen", "Patch", 1, "") };

            maker.Make();

            Assert.Equal(1, maker.enemyIndex);
            Assert.Equal(0, maker.checkError);
            Assert.Equal("Enemy_1_SlimeBlue_level1", maker.enemyIns.name);
            Character enemy = maker.enemyIns.GetComponent<Character>();
            Assert.Equal(30, enemy.preset.maxHP);
            Assert.Equal(50, enemy.ai.caseMany);
            Assert.Equal(Aggression.Aggro, enemy.ai.aggression);
            Assert.Equal("Card_Original_11_T0_Strike(Clone)", enemy.preset.folderList[0].transform.GetChild(0).name);
            CardPackInfo random = enemy.preset.cardPackInfoList.Single();
            Assert.Equal(CardType.D1, random.cardType);
            Assert.Equal(1, random.tier);
            Assert.Equal(1, enemy.preset.folderList.Sum(f => f.transform.childCount));
        }

        // An enemy sheet row holding one card in its first slot.
        static EnemySheet_OriginalData EnemyRow(int index, string name, string card, int tier, string color)
        {
            EnemySheet_OriginalData row = new EnemySheet_OriginalData();
            SceneFile.Fill(row);
            row.Index = index;
            row.Enemyname = name;
            row.Slot0 = card;
            row.Tier0 = tier;
            row.Color0 = color;
            return row;
        }

        [Fact]
        public void Library2PNGWritesAnImageOfEachLibraryCard()
        {
            OpenLibrary();
            Library2PNG capturer = GameObject.Find("Library2PNG").GetComponent<Library2PNG>();

            capturer.InitializeCapturer();

            // Numbered in the library's order, named by the card's name text.
            Assert.Equal(new[] { "1_Strike.png", "2_Recoil.png", "3_Patch.png" }, Directory.GetFiles(Desktop).Select(Path.GetFileName).OrderBy(n => n));
            byte[] png = File.ReadAllBytes(Path.Combine(Desktop, "1_Strike.png"));
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
        }
    }
}
