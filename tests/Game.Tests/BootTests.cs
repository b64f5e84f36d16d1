/*
 * Boots the main scene and checks its first-start defaults, the Continue button shown by a saved
 * seed, the shop that opens instead of standard mode or a paid chapter while the licence is not
 * verified, the gate that opens a story chapter only after the previous chapter's achievement slot
 * is set, and that the training button loads the Game scene.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Boot and the main menu's licence checks.
    public class BootTests : GameTest
    {
        [Fact]
        public void FirstStartWritesDefaultsAndHidesContinue()
        {
            StartMain();

            Assert.True(FileBasedPrefs.GetBool("SetDefault", false));
            Assert.Equal(1f, SaveLoadManager.instance.bgm);
            Assert.Equal(4, SaveLoadManager.instance.resolutionIndex);
            Assert.True(MainSceneManager.instance.setting.languageToggleList[0].isOn);
            Assert.False(MainSceneManager.instance.Button_Continue.activeSelf);
            Assert.True(MainSceneManager.instance.MainTitle_Mobile.activeSelf);
            Assert.Single(SoundManager.instance.soundList_BGM);
            Assert.Equal("BGM_0_MainTheme", SoundManager.instance.soundList_BGM[0].clip.name);
        }

        [Fact]
        public void SavedSeedShowsContinue()
        {
            // The seed is written before StartMain so that boot reads it back; a saved seed is
            // what makes Continue visible.
            PlayerPrefs.SetInt("seed", 1234);

            StartMain();

            Assert.Equal(1234, SaveLoadManager.instance.seed);
            Assert.True(MainSceneManager.instance.Button_Continue.activeSelf);
        }

        [Fact]
        public void StandardModeAndPaidChaptersOpenTheShopWhileNotVerified()
        {
            StartMain();
            MainSceneManager main = MainSceneManager.instance;

            main.StandardButton();
            Assert.True(main.androidShop.activeSelf);
            // The selection stays at 0, so the refused choice is not recorded.
            Assert.Equal(0, SaveLoadManager.instance.isStandard_MainSceneSelected);

            main.androidShop.SetActive(false);
            // Chapter 3 is expected to need the licence: the shop opens and both story levels stay
            // at 0.
            main.StoryButtonWork(3);
            Assert.True(main.androidShop.activeSelf);
            Assert.Equal(0, SaveLoadManager.instance.storyLevel_MainSceneSelected);
            Assert.Equal(0, SaveLoadManager.instance.storyLevel);
        }

        [Fact]
        public void StoryChapterOpensOnlyAfterThePreviousChapterIsAchieved()
        {
            StartMain();
            MainSceneManager main = MainSceneManager.instance;
            // Chapter 1 is selected while achievement slot 0 is still false, so the first
            // ToMainSelection must not set the In flag.
            SaveLoadManager.instance.storyLevel_MainSceneSelected = 1;

            main.ToMainSelection();
            Assert.False(main.anim_MainSelection.GetBool("In"));

            SaveLoadManager.instance.achievementList[0] = true;
            main.ToMainSelection();
            Assert.True(main.anim_MainSelection.GetBool("In"));
            Assert.True(main.anim_StorySelection.GetBool("CancelToNone"));
        }

        [Fact]
        public void TrainingLoadsTheGameScene()
        {
            StartMain();

            MainSceneManager.instance.TrainingButton();
            EnginePlayer.Frame();

            Assert.Equal("Game", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.True(SaveLoadManager.instance.isTraining);
            Assert.Equal(MapNameEnum.Map_37_Training, SaveLoadManager.instance.startMap);
            // Once the Game scene is active the main scene's manager is gone, so its instance
            // compares equal to null.
            Assert.True(MainSceneManager.instance == null);
        }
    }
}
