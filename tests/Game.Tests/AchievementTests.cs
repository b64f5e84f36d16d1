/*
 * Runs one battle check in the Game scene with a full-health player against a 5-health enemy, then
 * checks which flat achievement slots are set in memory and in the file-backed prefs, and that a
 * training battle leaves slot 6 unset.
 */
using Host;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // Achievements: a battle's outcome maps to flat achievement slots, saved for later starts.
    public class AchievementTests : GameTest
    {
        [Fact]
        public void BattleCheckSavesTheAchievementsTheOutcomeEarns()
        {
            StartMain();
            SceneManager.LoadScene("Game");
            Character player = GameSceneManager.instance.player;
            GameSceneManager.instance.enemy = SceneFile.Add<Character>("Enemy");
            GameSceneManager.instance.enemy.health = 5;
            player.health = 30;
            player.healthMax = 30;

            AchievementManager.instance.BattleCheck();

            Assert.True(SaveLoadManager.instance.achievementList[15]);
            Assert.True(SaveLoadManager.instance.achievementList[18]);
            Assert.False(SaveLoadManager.instance.achievementList[6]);
            // The saved copy of slot 15 is read back from the file-backed prefs under the key
            // achievement_15, with false if it was never written.
            Assert.True(FileBasedPrefs.GetBool("achievement_15", false));

            SaveLoadManager.instance.isTraining = true;
            player.health = 1;
            AchievementManager.instance.BattleCheck();
            Assert.False(SaveLoadManager.instance.achievementList[6]);
        }
    }
}
