/*
 * Replaces the translation sheet with two rows and gives a new label a Translater at index 1. It
 * checks the text, switches the language, and checks the text and font again.
 */
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // Language switch: a text takes its row from the translation sheet in the chosen language.
    public class TranslationTests : GameTest
    {
        [Fact]
        public void LanguageToggleSwitchesTranslatedTextAndFont()
        {
            StartMain();
            // Row 0 is left empty so that index 1 has to select the filled row.
            SaveLoadManager.instance.translationSheet_Original.dataArray = new[]
            {
                new TranslationSheet_OriginalData(),
                new TranslationSheet_OriginalData { English = "Story\\nMode", Korean = "스토리", Simplifiedchinese = "故事" },
            };
            GameObject label = SceneFile.New("Label");
            Text text = label.AddComponent<Text>();
            label.AddComponent<Translater>().index = 1;
            EnginePlayer.Frame();
            // The sheet holds an escaped "\\n", and the label shows a real line break.
            Assert.Equal("Story\nMode", text.text);

            MainSceneManager.instance.setting.LanguageToggle(1);
            // SetFont and Sync are called directly, so the Korean text and font 1 are checked
            // without waiting for another frame.
            label.GetComponent<Translater>().SetFont();
            label.GetComponent<Translater>().Sync();

            Assert.Equal("스토리", text.text);
            Assert.Same(SaveLoadManager.instance.fontList_font[1], text.font);
        }
    }
}
