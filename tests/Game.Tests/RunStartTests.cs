/*
 * Walks the chapter screen into a new run: a locked preset keeps the game on the "Main" scene,
 * while the free default preset loads the "Game" scene and wipes the saved run first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // A new run, from the main menu into the "Game" scene.
    public class RunStartTests : GameTest
    {
        [Fact]
        public void LockedPresetIsRefusedThenNewRunWipesTheSavedRunAndLoadsTheGame()
        {
            // A saved run with seed 99 and count_P of 4, set before the menu starts.
            PlayerPrefs.SetInt("seed", 99);
            PlayerPrefs.SetInt("count_P", 4);
            StartMain();
            MainSceneManager main = MainSceneManager.instance;
            main.StoryButton();

            main.PresetButtonWork(1);
            main.ToGameSceneButton();
            EnginePlayer.Frame();
            // The lock shows and the scene stays "Main".
            Assert.True(main.nextButtonLock_Preset.activeSelf);
            Assert.Equal("Main", SceneManager.GetActiveScene().name);

            main.PresetButtonWork(0);
            main.ToGameSceneButton();
            EnginePlayer.Frame();

            Assert.Equal("Game", SceneManager.GetActiveScene().name);
            // The old count is wiped to 0 and a new seed is drawn, so it no longer reads 99.
            Assert.Equal(0, PlayerPrefs.GetInt("count_P"));
            Assert.Equal(0, SaveLoadManager.instance.count_Player);
            Assert.NotEqual(99, SaveLoadManager.instance.seed);
            Assert.True(SaveLoadManager.instance.preset != null);
            Assert.Equal(PresetNameEnum.Preset_0_EinsDefault, SaveLoadManager.instance.preset.nameEnum);
        }
    }
}
