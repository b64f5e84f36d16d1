/*
 * Checks that the full-version flag in the player dataset does not read "True" after the link-code
 * check, after the purchase and Steam-link buttons, or after a wipe of the run's prefs.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The full-version flag, the cross-buy link code and the store stay closed without a purchase.
    public class LicenceTests : GameTest
    {
        [Fact]
        public void LinkCodeCheckEndsInRefusal()
        {
            StartMain();
            AmazonManager amazon = AmazonManager.instance;
            amazon.text_InputID.text = "76561190000000000";
            amazon.text_InputPassword.text = "1234";

            // With the entered ID and password the check ends on the "Wrong Password" status.
            amazon.FromDB_CheckPassword();

            Assert.Equal("Wrong Password", amazon.text_Status.text);
            Assert.NotEqual("True", amazon.playerInfoDataset.Get("Verified"));
        }

        [Fact]
        public void PurchaseAndSteamLinkGrantNothing()
        {
            StartMain();
            MainSceneManager main = MainSceneManager.instance;

            main.BuyFullVersionButton();
            main.SteamLinkButton();

            Assert.NotEqual("True", AmazonManager.instance.playerInfoDataset.Get("Verified"));
            // Neither button opens the link panel, and the timer text stays shown.
            Assert.False(main.steamAndroidLink.activeSelf);
            Assert.True(main.timeText.gameObject.activeSelf);
            Assert.Equal("2 : 0 : 0", main.timeText.text);
        }

        [Fact]
        public void WipingTheRunGrantsNoFlag()
        {
            StartMain();
            // A saved seed of 7 shows the wipe took effect: GetInt gives 0 once the key is gone.
            PlayerPrefs.SetInt("seed", 7);

            SaveLoadManager.instance.DeleteAll_PlayerPref();

            Assert.Equal(0, PlayerPrefs.GetInt("seed"));
            Assert.NotEqual("True", AmazonManager.instance.playerInfoDataset.Get("Verified"));
        }
    }
}
