using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // J16 the card-pack reward: the chest raises the pack, the reward shows it, the opening clip's
    // events reveal its cards and a taken card goes to the saved inventory.
    public class CardPackTests : GameTest
    {
        // With seed 5, chapter 0's chest (node 6) lies beside the middle boss (node 11), reached
        // from the start (0) through the quest (8).
        const int Seed = 5, Chest = 6;

        [Fact]
        public void OpenedPackRevealsItsCardsAndTheTakenCardIsSaved()
        {
            StartMain();
            MainSceneManager.instance.StoryButton();
            MainSceneManager.instance.ToGameSceneButton();
            EnginePlayer.Frame();
            int[] visited = { 0, 8, 11 };
            PlayerPrefs.SetInt("seed", Seed);
            PlayerPrefs.SetInt("count_V", visited.Length);
            for (int i = 0; i < visited.Length; i++)
            {
                PlayerPrefs.SetInt("V_" + i, visited[i]);
            }
            PlayerPrefs.SetInt("nodeIndex", 8);
            SceneManager.LoadScene("Main");
            EnginePlayer.Frame();
            MainSceneManager.instance.ContinueButton();
            EnginePlayer.RunSeconds(8);

            CardPack pack = GameSceneManager.instance.cardPack;
            MapManager.instance.nodeList[Chest].OnPointerClick(null);
            EnginePlayer.Frame();
            SituationManager.instance.nowSituationInfo.ResponseButton(0);
            EnginePlayer.RunSeconds(2);
            Assert.Equal(3, pack.level);

            GameSceneManager.instance.player.Reward();
            EnginePlayer.RunSeconds(3);
            Assert.True(pack.gameObject.activeSelf);

            pack.OpenButton();
            List<CardViewInfo> views = pack.IsEven() ? pack.cardViewInfoList_Even : pack.cardViewInfoList_Odd;
            Assert.Equal(2, views.Count(v => v.card != null));
            Assert.DoesNotContain(views, v => v.buttonFolder.activeSelf);
            EnginePlayer.RunSeconds(3);
            Assert.All(views, v => Assert.Equal(v.card != null, v.buttonFolder.activeSelf));

            int taken = views.FindIndex(v => v.card != null);
            int cardIndex = views[taken].card.cardIndex;
            pack.TakeCardButton(taken);

            Assert.Equal(cardIndex, GameSceneManager.instance.player.cardDataList_Inventory.Single().cardIndex);
            Assert.Equal(1, PlayerPrefs.GetInt("count_CI"));
            Assert.Equal(cardIndex, PlayerPrefs.GetInt("CI_cardIndex_0"));

            // The last card answered closes the pack; the player's inventory is rebuilt with both.
            pack.TakeCardButton(views.FindLastIndex(v => v.card != null));
            Assert.False(pack.gameObject.activeSelf);
            Assert.Equal(2, GameSceneManager.instance.player.cardList_Inventory.Count);
            Assert.Equal(2, PlayerPrefs.GetInt("count_CI"));
        }
    }
}
