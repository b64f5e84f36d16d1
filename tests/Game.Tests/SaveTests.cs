/*
 * Checks that options and progress written through SaveLoadManager's _Steam methods reach the
 * FileBasedPrefs file and are read back after a fresh engine start, and that TurnEnd writes its
 * entry into PlayerPrefs.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Saving and loading: progress and options in FileBasedPrefs, the run's replay log in PlayerPrefs.
    public class SaveTests : GameTest
    {
        [Fact]
        public void OptionsAndProgressOfOneRunAreReadByTheNext()
        {
            StartMain();
            SaveLoadManager save = SaveLoadManager.instance;
            save.SetBGM(0.25f);
            save.SetLanguage(2);
            save.qualityIndex = 3;
            save.SaveOption_Steam();
            save.SaveAchievement_Steam(5);
            save.SaveStoryCleared_Steam(2);
            // Clearing chapter 1 after chapter 2 leaves storyCleared at 2: a lower value does not
            // lower it.
            save.SaveStoryCleared_Steam(1);
            // Saved with 4 and 4, the list reads back 5 at index 4.
            save.SaveClearedAILevel_Steam(4, 4);

            // A new start: the engine is emptied and the prefs file is read afresh from another path.
            EnginePlayer.Reset();
            // Copying the file to a new path and pointing FILEBASEDPREFS_PATH at it makes the next
            // start read only what the file holds.
            string copy = Path.Combine(Folder, "next-start.txt");
            File.Copy(Path.Combine(Folder, "filebasedprefs.txt"), copy, true);
            System.Environment.SetEnvironmentVariable("FILEBASEDPREFS_PATH", copy);
            StartMain();
            save = SaveLoadManager.instance;

            Assert.Equal(0.25f, save.bgm);
            // Language 2 comes back as Simplified, with the third language toggle on.
            Assert.Equal(SaveLoadManager.LanguageEnum.Simplified, save.language);
            Assert.Equal(3, save.qualityIndex);
            Assert.True(save.achievementList[5]);
            Assert.False(save.achievementList[4]);
            Assert.Equal(2, save.storyCleared);
            Assert.Equal(5, save.clearedAILevelList[4]);
            Assert.True(MainSceneManager.instance.setting.languageToggleList[2].isOn);
        }

        [Fact]
        public void TurnEndWritesTheReplayTurnEndMark()
        {
            StartMain();
            // With the player's turn on, TurnEnd writes -1 as the first P entry, raises count_P to
            // 1 and leaves count_E at 0.
            GameSceneManager.instance.player.isTurn = true;

            TimeManager.instance.TurnEnd();

            // The default 99 makes a missing key fail the assert rather than read as 0.
            Assert.Equal(-1, PlayerPrefs.GetInt("P_0", 99));
            Assert.Equal(1, PlayerPrefs.GetInt("count_P"));
            Assert.Equal(0, PlayerPrefs.GetInt("count_E"));
            Assert.True(TimeManager.instance.isPassed);
        }
    }
}
