/*
 * Tests of the training flow through the main scene. StartStage opens the training screen, picks a
 * category and waits for the player's turn. Each test then presses Q and runs the engine for a few
 * seconds. Clearing category 0 must end the battle, show the clear effect and save only
 * "training_0". Losing category 1 must show the training game-over without saving, and retry must
 * restart that battle.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Training: a stage chosen on the training screen, its battle cleared and saved, or lost and
    // retried.
    public class TrainingTests : BattleTest
    {
        /// <summary>
        /// Set by StartStage and read by the assertions, so StartStage must run first in each test.
        /// </summary>
        TrainingEdit training;

        // The training screen of the "Game" scene, the stage of that category started.
        void StartStage(int category)
        {
            StartMain();
            MainSceneManager.instance.TrainingButton();
            EnginePlayer.RunSeconds(1);
            // Read only after the training button and a second of engine time.
            game = GameSceneManager.instance;
            training = game.trainingEdit;
            training.CategoryToggleWork(category);
            training.NextButtonWork();
            WaitForTurn(true);
        }

        [Fact]
        public void BasicStageClearedByItsCardIsSaved()
        {
            StartStage(0);
            Assert.Equal("Basic Attack", game.slotList[0].cardList[0].nameString);
            // The flag starts false, so the later save check shows a change made by this battle.
            Assert.False(SaveLoadManager.instance.trainingList[0]);

            // Q is the only input. Whether the stage is won or lost depends on the stage's card.
            Key(KeyCode.Q);
            EnginePlayer.RunSeconds(5);

            Assert.False(game.isBattleNow);
            Assert.True(game.trainingClearEffect.activeSelf);
            Assert.True(training.gameObject.activeSelf);
            Assert.True(FileBasedPrefs.GetBool("training_0", false));
            // Only the cleared category's key is written.
            Assert.False(FileBasedPrefs.GetBool("training_1", false));
        }

        [Fact]
        public void LostStageShowsTheTrainingGameOverAndRetryStartsItAgain()
        {
            StartStage(1);

            Key(KeyCode.Q);
            EnginePlayer.RunSeconds(3);
            Assert.False(game.isBattleNow);
            Assert.True(game.gameOver_Training.activeSelf);
            Assert.False(FileBasedPrefs.GetBool("training_1", false));

            game.TrainingRetryButton();
            WaitForTurn(true);

            Assert.False(game.gameOver_Training.activeSelf);
            Assert.True(game.isBattleNow);
            // After retry the values match stage 1's start: player 1, enemy 10, and Recoil as the
            // first card.
            Assert.Equal(1, game.player.health);
            Assert.Equal(10, game.enemy.health);
            Assert.Equal("Recoil", game.slotList[0].cardList[0].nameString);
        }
    }
}
