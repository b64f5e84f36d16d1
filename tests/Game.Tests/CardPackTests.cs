/*
 * Drives a won battle's card pack from opening to taking or reverting a card, checking the shown
 * views, the buttons the opening clip turns on, the inventory and the saved keys. Both tests reach
 * the reward through StartBattle and WinBattle, open the pack with OpenButton, and let three
 * seconds run so the clip's events can show the buttons.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The card-pack reward after a won battle: the opening clip's events reveal its cards and
    // a taken card goes to the saved inventory.
    public class CardPackTests : BattleTest
    {
        [Fact]
        public void OpenedPackRevealsItsCardsAndTheTakenCardIsSaved()
        {
            StartBattle();
            WinBattle();
            CardPack pack = game.cardPack;
            Assert.True(pack.gameObject.activeSelf);

            pack.OpenButton();
            // IsEven chooses which of the two view lists holds this pack's cards, so the same read
            // works for either layout.
            List<CardViewInfo> views = pack.IsEven() ? pack.cardViewInfoList_Even : pack.cardViewInfoList_Odd;
            int shown = views.Count(v => v.card != null);
            Assert.NotEqual(0, shown);
            // Each card of the pack fills one view, so the filled views number exactly cardMany.
            Assert.Equal(pack.cardMany, shown);
            // Right after opening no take button shows yet; they appear only from the clip's
            // events.
            Assert.DoesNotContain(views, v => v.buttonFolder.activeSelf);
            EnginePlayer.RunSeconds(3);
            // After the clip, a view's button is shown exactly when that view holds a card, so
            // empty views stay without one.
            Assert.All(views, v => Assert.Equal(v.card != null, v.buttonFolder.activeSelf));

            // The first filled view; its position in the view list is what TakeCardButton takes.
            int taken = views.FindIndex(v => v.card != null);
            int cardIndex = views[taken].card.cardIndex;
            pack.TakeCardButton(taken);

            Assert.Equal(cardIndex, game.player.cardDataList_Inventory.Single().cardIndex);
            // The inventory is saved as a count and one key per card: a single taken card gives
            // count 1 and its index under CI_cardIndex_0.
            Assert.Equal(1, PlayerPrefs.GetInt("count_CI"));
            Assert.Equal(cardIndex, PlayerPrefs.GetInt("CI_cardIndex_0"));
        }

        [Fact]
        public void RevertedCardIsNeitherRevertedNorTakenAgain()
        {
            StartBattle();
            WinBattle();
            CardPack pack = game.cardPack;
            pack.cardPackInfoList.Add(new CardPackInfo(CardPackType.Original, CardType.A1, 0));
            pack.OpenButton();
            EnginePlayer.RunSeconds(3);
            List<CardViewInfo> views = pack.IsEven() ? pack.cardViewInfoList_Even : pack.cardViewInfoList_Odd;
            int reverted = views.FindIndex(v => v.card != null);
            // Recorded before any revert so the change from one revert can be measured.
            int buttons = pack.buttonCount;
            int level = pack.level;

            pack.RevertButton(reverted);
            int levelAfterRevert = pack.level;
            // A second revert of the same view and a take of it are both refused: the level keeps
            // its first-revert value, one button is gone and the inventory stays empty.
            pack.RevertButton(reverted);
            pack.TakeCardButton(reverted);

            Assert.NotEqual(level, levelAfterRevert);
            Assert.Equal(levelAfterRevert, pack.level);
            Assert.Equal(buttons - 1, pack.buttonCount);
            Assert.Empty(game.player.cardDataList_Inventory);
        }
    }
}
