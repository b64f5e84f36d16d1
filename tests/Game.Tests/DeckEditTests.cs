using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // The deck editor: a card clicked out of a slot goes to the inventory, a pack's card dragged
    // from the inventory goes onto a slot, and the deck is saved.
    public class DeckEditTests : BattleTest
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
            CardInfo strike = deckEdit.slotList[0].cardInfoList[0];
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

        [Fact]
        public void PackCardDraggedOntoASlotIsSavedAndContinuedWith()
        {
            StartBattle();
            WinBattle();
            game.cardPack.OpenButton();
            EnginePlayer.RunSeconds(3);
            CardPack pack = game.cardPack;
            pack.TakeCardButton((pack.IsEven() ? pack.cardViewInfoList_Even : pack.cardViewInfoList_Odd).FindIndex(v => v.card != null));
            Card taken = game.player.cardList_Inventory.Single();
            game.DeckEditButton(true);
            EnginePlayer.Frame();
            DeckEdit deckEdit = game.deckEdit;
            // The pointer on the slots' side: a release there drops the card on the place it entered.
            EnginePlayer.SetMousePosition(new Vector3(1200, 500, 0));

            // Slot 2 is closed: the code's warning shows and nothing moves or is saved.
            Drag(deckEdit.cardInfoList_Inventory.Single(), deckEdit.slotList[2].cardInfoList[0]);
            Assert.True(deckEdit.deckEditWarning.activeSelf);
            Assert.Same(taken, deckEdit.cardList_Inventory.Single());
            Assert.Equal(1, PlayerPrefs.GetInt("count_CI"));

            // Slot 0's empty place, after its Strike.
            Drag(deckEdit.cardInfoList_Inventory.Single(), deckEdit.slotList[0].cardInfoList[1]);
            Assert.Empty(deckEdit.cardList_Inventory);
            Assert.Same(taken, deckEdit.slotList[0].cardInfoList[1].card);
            Assert.Equal(0, PlayerPrefs.GetInt("count_CI"));
            Assert.Equal(3, PlayerPrefs.GetInt("count_CS"));
            Assert.Equal(taken.cardIndex, PlayerPrefs.GetInt("CS_cardIndex_1"));
            Assert.Equal(0, PlayerPrefs.GetInt("CS_slotIndex_1"));

            Key(KeyCode.Escape);
            Assert.Same(taken, game.slotList[0].cardInfoList[1].card);
            Assert.True(game.slotList[0].cardInfoList[1].gameObject.activeSelf);

            SceneManager.LoadScene("Main");
            EnginePlayer.Frame();
            MainSceneManager.instance.ContinueButton();
            EnginePlayer.RunSeconds(1);
            Assert.Equal(new[] { Strike, taken.cardIndex }, GameSceneManager.instance.player.cardListList_Slot[0].cardList.Select(c => c.cardIndex));
            Assert.Empty(GameSceneManager.instance.player.cardList_Inventory);
        }

        // A press on the card, the pointer entering the place it is shown on, and the release.
        static void Drag(CardInfo card, CardInfo place)
        {
            Assert.True(place.gameObject.activeInHierarchy);
            PointerEventData left = new PointerEventData(null) { button = PointerEventData.InputButton.Left };
            card.cardHelper.OnPointerDown(left);
            EnginePlayer.Frame();
            place.cardHelper.OnPointerEnter(left);
            card.cardHelper.OnPointerUp(left);
            EnginePlayer.Frame();
        }
    }
}
