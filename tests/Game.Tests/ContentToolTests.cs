/*
 * Checks two editor content tools placed in a scene: EnumMaker ordering names by the number inside
 * them, and CardMaker building card names from sheet rows and making the card at its index.
 */
using System.Collections.Generic;
using Host;
using Xunit;

namespace Game.Tests
{
    // Content pipeline: asset names sorted by their number, and card prefab names from the sheet.
    public class ContentToolTests : GameTest
    {
        [Fact]
        public void EnumMakerSortsNamesByTheirNumber()
        {
            EnumMaker maker = SceneFile.Add<EnumMaker>("EnumMaker");
            maker.nameList = new List<string> { "SFX_12_Hit", "SFX_2_Grab", "SFX_7_Put" };

            maker.SortList();

            // Sorted as numbers, 2 < 7 < 12; a plain string sort would put SFX_12_Hit first, since
            // '1' sorts before '2'.
            Assert.Equal(new[] { "SFX_2_Grab", "SFX_7_Put", "SFX_12_Hit" }, maker.sortedList);
        }

        [Fact]
        public void CardMakerNamesCardsAsTheCardIndexReadsThem()
        {
            CardMaker maker = SceneFile.Add<CardMaker>("CardMaker");
            maker.CardSheet_Original = SceneFile.Sheet<CardSheet_Original>();
            maker.CardSheet_Original.dataArray = new[]
            {
                new CardSheet_OriginalData { Tier = 2, Cardname = "Fire-Ball: X" },
                new CardSheet_OriginalData { Tier = -1, Cardname = "Curse" },
            };

            // The name joins the row index, "T" with the tier, and the card name without its
            // hyphen, colon and space; the tier -1 row gets a bare "T".
            Assert.Equal("Card_Original_0_T2_FireBallX", maker.GetFileName(0));
            Assert.Equal("Card_Original_1_T_Curse", maker.GetFileName(1));
            maker.index = 1;
            // Work makes the card at index 1, under the name GetFileName gives, and moves index on
            // to 2.
            maker.Work();
            Assert.Equal(2, maker.index);
            Assert.NotNull(UnityEngine.GameObject.Find("Card_Original_1_T_Curse"));
        }
    }
}
