/*
 * Checks what StoryButton sets up on the "Main" screens for the free first chapter: chapter text,
 * character name, default preset, HP, pack bar, seal, first slot card and start map. A second test
 * adds pack cards without a slot to the default preset and checks how StoryButton spreads them
 * over the five slots.
 */
using System.Linq;
using TMPro;
using Xunit;

namespace Game.Tests
{
    // Story chapter choice and character, preset and card-text choice on the "Main" screens.
    public class SelectionTests : GameTest
    {
        [Fact]
        public void FreeChapterShowsItsCharacterAndDefaultPreset()
        {
            StartMain();
            MainSceneManager main = MainSceneManager.instance;

            main.StoryButton();

            Assert.Equal("Chapter 1", main.storyChapter.GetComponent<TextMeshProUGUI>().text);
            Assert.Equal("Eins", main.portraitTranslaterFirst_Name.GetComponent<TextMeshProUGUI>().text);
            Assert.Equal(PresetNameEnum.Preset_0_EinsDefault, SaveLoadManager.instance.presetEnum_MainSceneSelected);
            Assert.Equal("30/30", main.hpText.text);
            Assert.Equal("2 / 20", main.packBarText.text);
            Assert.Equal("Seal A1", main.sealText_Name.text);
            Assert.Equal("Strike", main.player.cardListList_Slot[0].cardList[0].nameString);
            // The free chapter's preset is not locked.
            Assert.False(main.nextButtonLock_Preset.activeSelf);
            Assert.Equal(MapNameEnum.Map_1_Story1Sector1, SaveLoadManager.instance.startMap);
        }

        [Fact]
        public void PresetPackCardsWithoutASlotFillEachSlotUpToThree()
        {
            StartMain();
            MainSceneManager main = MainSceneManager.instance;
            Preset preset = main.presetList_All.Find(p => p.nameEnum == PresetNameEnum.Preset_0_EinsDefault);
            // Four separate entries of card 12, each with slotIndex -1, so none has a slot of its
            // own.
            for (int i = 0; i < 4; i++)
            {
                CardPackInfo recoil = new CardPackInfo(CardPackType.Original, CardType.A1, 0);
                recoil.cardIndex = 12;
                recoil.slotIndex = -1;
                preset.cardPackInfoList.Add(recoil);
            }

            main.StoryButton();

            // Slots 0 and 1 hold Strike and Patch beforehand; the four cards fill slot 0 up to
            // three, then slot 1 up to three, 1 + 2 each, leaving slots 2 to 4 empty.
            Assert.Equal(new[] { 3, 3, 0, 0, 0 }, main.player.cardListList_Slot.Select(s => s.cardList.Count));
            Assert.Equal("Strike", main.player.cardListList_Slot[0].cardList[0].nameString);
            Assert.Equal("Patch", main.player.cardListList_Slot[1].cardList[0].nameString);
        }
    }
}
