/*
 * Each test drives a chapter-0 battle through BattleTest's helpers, which press keys and run
 * engine frames, then reads the result from the game's singletons and from the PlayerPrefs keys
 * the game saves under. The continuation tests save a run, or write its keys by hand, reload
 * "Main" and press Continue, then wait for the load before asserting. BattleTest's waits are
 * bounded loops, so a battle that stalls ends in failed assertions, not in a hang.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // A battle at chapter 0's start node: the player's turn on the slot keys, the overpay
    // chosen by key, the enemy's AI turn, and the battle's end either way; the first battle's
    // tutorial; the boss's battle ending the run (and its achievement); a battle continued.
    public class BattleTests : BattleTest
    {
        [Fact]
        public void StartNodeStartsABattleOnTheTimeline()
        {
            StartBattle();

            Assert.True(game.isBattleNow);
            Assert.Equal("Enemy_1_SlimeBlue_level1(Clone)", game.enemy.name);
            Assert.Equal(30, game.player.health);
            Assert.Equal(25, game.enemy.health);
            Assert.True(game.player.isTurn);
            Assert.NotEmpty(TimeManager.instance.timeline.timeInfoList);
            Assert.Equal("Slime", game.barHP_Enemy.nameTranslater.GetComponent<TMPro.TextMeshProUGUI>().text);
            // On an empty save, the first battle opens the battle tutorial, and its done flag is
            // already set while the tutorial shows.
            Assert.True(game.tutorial_Battle.activeSelf);
            Assert.True(SaveLoadManager.instance.isTutorialDone_Battle);
        }

        [Fact]
        public void OverpayChosenByKeyCostsHealthAndAddsItsLine()
        {
            StartBattle();

            CastStrike(true);

            // From 25 and 30, the paid Strike takes 10 from the enemy and 5 from the player.
            Assert.Equal(15, game.enemy.health);
            Assert.Equal(25, game.player.health);
        }

        [Fact]
        public void EnemyTurnPlaysItsCardAfterThePlayerPasses()
        {
            StartBattle();

            Pass();

            // After the pass, the save holds -1 in P_0, and count_E is no longer 0.
            Assert.True(game.player.health < 30);
            Assert.Equal(-1, PlayerPrefs.GetInt("P_0"));
            Assert.NotEqual(0, PlayerPrefs.GetInt("count_E"));
        }

        [Fact]
        public void WonBattleOpensThePackReward()
        {
            StartBattle();

            WinBattle();

            Assert.False(game.isBattleNow);
            Assert.True(game.enemy.health <= 0);
            Assert.True(game.player.health > 0);
            Assert.True(game.cardPack.packViewFolder.activeInHierarchy);
            Assert.False(game.gameOver_Story.activeSelf);
        }

        [Fact]
        public void LostStoryBattleShowsTheGameOverAndSavesTheDeath()
        {
            StartBattle();

            // With the player only passing, the enemy's turns wear down the player's 30 health.
            // The loop stops as soon as the battle ends, and is capped at 8 turns. The 3 seconds
            // that follow let the game-over open and isStoryDie be saved.
            for (int turn = 0; turn < 8 && game.isBattleNow; turn++)
            {
                Pass();
            }
            EnginePlayer.RunSeconds(3);

            Assert.False(game.isBattleNow);
            Assert.True(game.gameOver_Story.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("isStoryDie"));
        }

        [Fact]
        public void BossWinEndsTheRunWithTheEndingCutScene()
        {
            StartNewRun();
            // The run continued with every node but the boss visited, and an HP bonus.
            int boss = MapManager.instance.nodeList.FindIndex(n => n.nodeNameEnum == NodeNameEnum.Node_1_Boss);
            int[] visited = Enumerable.Range(0, MapManager.instance.nodeList.Count).Where(i => i != boss).ToArray();
            // The run's own seed is written back so that Continue regenerates the same map, and
            // the boss index found above still matches.
            PlayerPrefs.SetInt("seed", SaveLoadManager.instance.seed);
            PlayerPrefs.SetInt("count_V", visited.Length);
            for (int i = 0; i < visited.Length; i++)
            {
                PlayerPrefs.SetInt("V_" + i, visited[i]);
            }
            PlayerPrefs.SetInt("nodeIndex", visited[0]);
            PlayerPrefs.SetInt("hpBonus", 30);
            SceneManager.LoadScene("Main");
            EnginePlayer.Frame();
            MainSceneManager.instance.ContinueButton();
            EnginePlayer.RunSeconds(10);
            // game is read again because the scene was loaded anew.
            game = GameSceneManager.instance;
            MapManager.instance.nodeList[boss].OnPointerClick(null);
            WaitForTurn(true);

            WinBattle();
            Assert.Equal("CutScene_2_Story1End(Clone)", game.cutSceneIns.name);
            // A boss win clears the saved seed to 0 while the ending cut-scene shows. The click
            // ends the cut-scene and returns to "Main", where the story counts as cleared and the
            // first achievement is set.
            Assert.Equal(0, PlayerPrefs.GetInt("seed"));
            Click();

            Assert.Equal("Main", SceneManager.GetActiveScene().name);
            Assert.Equal(1, SaveLoadManager.instance.storyCleared);
            Assert.True(SaveLoadManager.instance.achievementList[0]);
        }

        [Fact]
        public void SlotPressedDuringACastRunsAfterIt()
        {
            StartBattle();
            CastStrikeAndPressPatchDuringTheCast();

            // Patch, reserved while Strike cast, ran once the cast ended. It now waits for a slot
            // choice, its reservation is gone, and isNoWait is off.
            Assert.True(game.isSlotSelectNow);
            Assert.Empty(TimeManager.instance.buttonReservedList);
            Assert.False(TimeManager.instance.nowFlow.isNoWait);
        }

        [Fact]
        public void WaitRemovedForAPressDoesNotCutShortTheWaitAfterIt()
        {
            StartBattle();
            Flow flow = TimeManager.instance.nowFlow;
            bool isDone = false;
            // Trace: the 1 s wait starts at 0, and RemoveWait at 0.5 s drops it, so the 2 s wait
            // runs from 0.5 s to 2.5 s. The task has not run at 2.0 s but has by 3.0 s. If the
            // removal also shortened the next wait, isDone would already be true at 2.0 s.
            flow.WaitFor(1f);
            flow.WaitFor(2f);
            flow.AddTask(() => isDone = true);
            EnginePlayer.RunSeconds(0.5f);

            flow.RemoveWait();
            EnginePlayer.RunSeconds(1.5f);
            Assert.False(isDone);
            EnginePlayer.RunSeconds(1f);
            Assert.True(isDone);
        }

        // An area's passive environment: both sides' passives shown while the stage lasts, and
        // taken off the condition manager when the stage is destroyed.
        [Fact]
        public void PassiveEnvironmentLeavesTheConditionManagerWhenTheStageEnds()
        {
            StartBattle();
            Host.SceneFile.Prefab<SecondBlockHelper>("Prefabs/PassiveInfo");
            ConditionManager.instance.xMany = 5;
            ConditionManager.instance.yMany = 5;
            Environment_GainPassive environment = new GameObject("Environment").AddComponent<Environment_GainPassive>();
            environment.cardPrefab = (GameObject)Resources.Load("Cards_Original/Card_Original_12_T0_Recoil");
            // The environment is put in the list of the current node's area, where Destroy_Stage,
            // asserted below, reaches it.
            MapManager.instance.areaList[MapManager.instance.nowNode.groupIndex].environmentList.Add(environment);
            environment.StartWork();
            environment.StartWork_Transform();
            Assert.Single(ConditionManager.instance.passiveInfoList_Player);
            Assert.Single(ConditionManager.instance.passiveInfoList_Enemy);

            MapManager.instance.Destroy_Stage();

            Assert.Empty(ConditionManager.instance.passiveInfoList_Player);
            Assert.Empty(ConditionManager.instance.passiveInfoList_Enemy);
        }

        [Fact]
        public void SlotChosenForASlotSelectCardIsSaved()
        {
            StartBattle();
            CastStrikeAndPressPatchDuringTheCast();

            // Q picks the first slot for Patch's slot select. The save then lists two PS entries:
            // -1 first, then the chosen slot, 0.
            Key(KeyCode.Q);

            Assert.Equal(2, PlayerPrefs.GetInt("count_PS"));
            Assert.Equal(-1, PlayerPrefs.GetInt("PS_0"));
            Assert.Equal(0, PlayerPrefs.GetInt("PS_1"));
        }

        [Fact]
        public void ContinuedBattleReplaysThePaidLineAndTheChosenSlot()
        {
            StartBattle();
            CastStrike(true);
            // Here W comes after the cast has finished, and E then picks slot index 2 for Patch,
            // as PS_1 shows.
            Key(KeyCode.W);
            EnginePlayer.RunSeconds(0.5f);
            Key(KeyCode.E);
            Pass();
            int playerHealth = game.player.health, enemyHealth = game.enemy.health;
            Assert.Equal(2, PlayerPrefs.GetInt("PS_1"));

            SceneManager.LoadScene("Main");
            EnginePlayer.Frame();
            MainSceneManager.instance.ContinueButton();
            EnginePlayer.Frame();
            game = GameSceneManager.instance;
            // This allows up to 60 waits of 0.5 s, 30 s in all, for the load to replay the saved
            // turns.
            for (int i = 0; i < 60 && SaveLoadManager.instance.isLoading; i++)
            {
                EnginePlayer.RunSeconds(0.5f);
            }

            Assert.False(SaveLoadManager.instance.isLoading);
            Assert.Equal(playerHealth, game.player.health);
            Assert.Equal(enemyHealth, game.enemy.health);
            Assert.True(game.player.isTurn);
        }

        // Strike cast unpaid from the first slot, and Patch pressed on the second while it casts.
        void CastStrikeAndPressPatchDuringTheCast()
        {
            Key(KeyCode.Q);
            EnginePlayer.RunSeconds(0.3f);
            Key(KeyCode.Q);
            // The second Q confirms Strike unpaid, since no number key came between. While its
            // slot still works, W is only reserved, and the 3 seconds let both finish.
            Assert.True(TimeManager.instance.isSlotWorkNow);
            Key(KeyCode.W);
            Assert.Single(TimeManager.instance.buttonReservedList);
            EnginePlayer.RunSeconds(3);
        }
    }
}
