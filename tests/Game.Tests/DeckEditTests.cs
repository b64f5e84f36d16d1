using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // J17 the deck editor: a card clicked out of a slot goes to the inventory and the deck is saved.
    public class DeckEditTests : GameTest
    {
        const int Strike = 11, Patch = 13, BasicAttack = 140;

        [Fact]
        public void SlotCardClickedToTheInventoryIsSavedAndContinuedWith()
        {
            StartNewRun();
            GameSceneManager game = GameSceneManager.instance;
            game.DeckEditButton(true);
            EnginePlayer.Frame();
            DeckEdit deckEdit = game.deckEdit;
            CardInfo strike = deckEdit.slotList[0].cardInfoList.Single(c => c.gameObject.activeSelf);
            Assert.Equal(Strike, strike.card.cardIndex);
            Assert.Empty(deckEdit.cardInfoList_Inventory);

            // A press and a release within 0.2 s: a click, which sends a slot's card to the inventory.
            PointerEventData left = new PointerEventData(null) { button = PointerEventData.InputButton.Left };
            strike.cardHelper.OnPointerDown(left);
            EnginePlayer.Frame();
            strike.cardHelper.OnPointerUp(left);
            EnginePlayer.Frame();

            Assert.Equal(Strike, deckEdit.cardInfoList_Inventory.Single().card.cardIndex);
            Assert.Equal(BasicAttack, deckEdit.slotList[0].cardInfoList[0].card.cardIndex);
            Assert.Equal(1, PlayerPrefs.GetInt("count_CS"));
            Assert.Equal(Patch, PlayerPrefs.GetInt("CS_cardIndex_0"));
            Assert.Equal(1, PlayerPrefs.GetInt("count_CI"));
            Assert.Equal(Strike, PlayerPrefs.GetInt("CI_cardIndex_0"));

            EnginePlayer.PressKey(KeyCode.Escape);
            EnginePlayer.Frame();
            EnginePlayer.ReleaseKey(KeyCode.Escape);
            EnginePlayer.Frame();
            Assert.False(game.isDeckOpen_Full);
            Assert.Equal(BasicAttack, game.slotList[0].cardInfoList[0].card.cardIndex);

            // The continued run is built from the save: Strike waits in the inventory.
            SceneManager.LoadScene("Main");
            EnginePlayer.Frame();
            MainSceneManager.instance.ContinueButton();
            EnginePlayer.RunSeconds(1);
            GameSceneManager.instance.DeckEditButton(true);
            EnginePlayer.Frame();
            Assert.Equal(Strike, GameSceneManager.instance.deckEdit.cardInfoList_Inventory.Single().card.cardIndex);
            Assert.Empty(GameSceneManager.instance.player.cardListList_Slot[0].cardList);
        }
    }
}
