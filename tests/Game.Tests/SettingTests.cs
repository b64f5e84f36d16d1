/*
 * Checks that the BGM and SFX sliders set the mixers' exposed volumes and the shown percentage,
 * and that the BGM value is stored in SaveLoadManager.
 */
using Xunit;

namespace Game.Tests
{
    // Options: the sliders set the volume the mixer gets, in decibels, and the shown percentage.
    public class SettingTests : GameTest
    {
        [Fact]
        public void VolumeSlidersSetTheMixerInDecibels()
        {
            StartMain();
            Setting setting = MainSceneManager.instance.setting;
            setting.bgmSlider.value = 0.456f;
            setting.sfxSlider.value = 0f;

            setting.BGM_Slider();
            setting.SFX_Slider();

            float volume;
            Assert.True(SoundManager.instance.mixer_BGM.audioMixer.GetFloat("Volume_BGM", out volume));
            // The expected values fit a linear map from 0..1 onto −80..0 dB: −80 + 0.456 × 80 =
            // −43.52, and 0 gives −80; the text shows 45.6 rounded to 46.
            Assert.Equal(-43.52f, volume, 2);
            Assert.True(SoundManager.instance.mixer_SFX.audioMixer.GetFloat("Volume_SFX", out volume));
            Assert.Equal(-80f, volume);
            Assert.Equal("46", setting.bgmText.text);
            Assert.Equal(0.456f, SaveLoadManager.instance.bgm);
        }
    }
}
