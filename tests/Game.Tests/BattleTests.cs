using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // J11-J15 a battle at chapter 0's start node: the player's turn on the slot keys, the overpay
    // chosen by key, the enemy's AI turn, and the battle's end either way.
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
