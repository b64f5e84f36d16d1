using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // J5 a new run and J6 continuing a saved one, from the main menu into the "Game" scene.
    public class RunStartTests : GameTest
    {
        [Fact]
        public void LockedPresetIsRefusedThenNewRunWipesTheSavedRunAndLoadsTheGame()
        {
            PlayerPrefs.SetInt("seed", 99);
            PlayerPrefs.SetInt("count_P", 4);
            StartMain();
            MainSceneManager main = MainSceneManager.instance;
            main.StoryButton();

            main.PresetButtonWork(1);
            main.ToGameSceneButton();
            EnginePlayer.Frame();
            Assert.True(main.nextButtonLock_Preset.activeSelf);
            Assert.Equal("Main", SceneManager.GetActiveScene().name);

            main.PresetButtonWork(0);
            main.ToGameSceneButton();
            EnginePlayer.Frame();

            Assert.Equal("Game", SceneManager.GetActiveScene().name);
            Assert.Equal(0, PlayerPrefs.GetInt("count_P"));
            Assert.Equal(0, SaveLoadManager.instance.count_Player);
            Assert.NotEqual(99, SaveLoadManager.instance.seed);
            Assert.True(SaveLoadManager.instance.preset != null);
            Assert.Equal(PresetNameEnum.Preset_0_EinsDefault, SaveLoadManager.instance.preset.nameEnum);
        }

        [Fact]
        public void ContinueReplaysTheSavedRunFromItsSeed()
        {
            PlayerPrefs.SetInt("seed", 1234);
            PlayerPrefs.SetInt("mapIndex", 3);
            PlayerPrefs.SetInt("count_P", 2);
            PlayerPrefs.SetInt("P_0", 1);
            PlayerPrefs.SetInt("P_1", -1);
            StartMain();

            MainSceneManager.instance.ContinueButton();
            EnginePlayer.Frame();

            SaveLoadManager save = SaveLoadManager.instance;
            Assert.Equal("Game", SceneManager.GetActiveScene().name);
            Assert.True(save.isLoading);
            Assert.Equal(1234, save.seed);
            Assert.Equal((MapNameEnum)4, save.startMap);
            Assert.Equal(new[] { 1, -1 }, save.pressedList_Player);
        }
    }
}
