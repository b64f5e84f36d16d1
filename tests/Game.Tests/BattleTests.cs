using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // J11-J15 a battle at chapter 0's start node: the player's turn on the slot keys, the overpay
    // chosen by key, the enemy's AI turn, and the battle's end either way.
    public class BattleTests : GameTest
    {
        GameSceneManager game;

        // A new chapter-0 run (its seed drawn from a seeded generator), its start cut-scene clicked away, the start node clicked, and the
        // battle run up to the player's first turn.
        void StartBattle()
        {
            StartMain();
            MainSceneManager.instance.StoryButton();
            Random.InitState(1);
            MainSceneManager.instance.ToGameSceneButton();
            EnginePlayer.Frame();
            Click();
            EnginePlayer.RunSeconds(8);
            MapManager.instance.nodeList.Find(n => n.nodeNameEnum == NodeNameEnum.Node_2_Start).OnPointerClick(null);
            game = GameSceneManager.instance;
            WaitForTurn(true);
        }

        static void Click()
        {
            EnginePlayer.SetMouseButtonDown(0);
            EnginePlayer.Frame();
            EnginePlayer.SetMouseButtonUp(0);
            EnginePlayer.Frame();
        }

        static void Key(KeyCode key)
        {
            EnginePlayer.PressKey(key);
            EnginePlayer.Frame();
            EnginePlayer.ReleaseKey(key);
            EnginePlayer.Frame();
        }

        // Runs frames until that side holds the turn and the flow has nothing left to do.
        void WaitForTurn(bool isPlayer)
        {
            for (int i = 0; i < 100 && game.isBattleNow && (!(isPlayer ? game.player : game.enemy).isTurn || !TimeManager.instance.nowFlow.IsNextAbleCheck()); i++)
            {
                EnginePlayer.RunSeconds(0.1f);
            }
        }

        // The player passes; the enemy takes its turn, then the player's next turn comes.
        void Pass()
        {
            Key(KeyCode.Space);
            WaitForTurn(false);
            WaitForTurn(true);
        }

        // Strike from the first slot: its pay line chosen (key 2) or not, then confirmed.
        void CastStrike(bool isPaid)
        {
            Key(KeyCode.Q);
            EnginePlayer.RunSeconds(0.3f);
            if (isPaid)
            {
                Key(KeyCode.Alpha2);
            }
            Key(KeyCode.Q);
            for (int i = 0; i < 50 && (TimeManager.instance.isSlotWorkNow || !TimeManager.instance.nowFlow.IsNextAbleCheck()); i++)
            {
                EnginePlayer.RunSeconds(0.2f);
            }
        }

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
        }

        [Fact]
        public void OverpayChosenByKeyCostsHealthAndAddsItsLine()
        {
            StartBattle();

            CastStrike(true);

            Assert.Equal(15, game.enemy.health);
            Assert.Equal(25, game.player.health);
        }

        [Fact]
        public void EnemyTurnPlaysItsCardAfterThePlayerPasses()
        {
            StartBattle();

            Pass();

            Assert.True(game.player.health < 30);
            Assert.Equal(-1, PlayerPrefs.GetInt("P_0"));
            Assert.NotEqual(0, PlayerPrefs.GetInt("count_E"));
        }

        [Fact]
        public void WonBattleOpensThePackReward()
        {
            StartBattle();

            for (int turn = 0; turn < 5 && game.isBattleNow; turn++)
            {
                CastStrike(true);
                Pass();
            }
            EnginePlayer.RunSeconds(3);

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
        public void SlotPressedDuringACastRunsAfterIt()
        {
            StartBattle();
            CastStrikeAndPressPatchDuringTheCast();

            Assert.True(game.isSlotSelectNow);
            Assert.Empty(TimeManager.instance.buttonReservedList);
            Assert.False(TimeManager.instance.nowFlow.isNoWait);
        }

        [Fact]
        public void SlotChosenForASlotSelectCardIsSaved()
        {
            StartBattle();
            CastStrikeAndPressPatchDuringTheCast();

            Key(KeyCode.Q);

            Assert.Equal(2, PlayerPrefs.GetInt("count_PS"));
            Assert.Equal(-1, PlayerPrefs.GetInt("PS_0"));
            Assert.Equal(0, PlayerPrefs.GetInt("PS_1"));
        }

        // Strike cast unpaid from the first slot, and Patch pressed on the second while it casts.
        void CastStrikeAndPressPatchDuringTheCast()
        {
            Key(KeyCode.Q);
            EnginePlayer.RunSeconds(0.3f);
            Key(KeyCode.Q);
            Assert.True(TimeManager.instance.isSlotWorkNow);
            Key(KeyCode.W);
            Assert.Single(TimeManager.instance.buttonReservedList);
            EnginePlayer.RunSeconds(3);
        }
    }
}
