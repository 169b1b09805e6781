/*
 * Drives the free coins offer from the HUD button through to a watched video, using a game built
 * by the quests tests, and checks the cost shown and the dublons given.
 */
using System.Reflection;
using Game.Tests.Hud;
using Game.Tests.Quests;
using GoogleMobileAds.Api;
using Survival.Controllers;
using Survival.ShowFreeCoins;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Ads
{
    public class FreeCoinsTests
    {
        /// <summary>
        /// GetField with these flags finds only non-public fields declared on UIItemsPurchasePopup
        /// itself, and target must be an instance of that class or of a subclass.
        /// </summary>
        private static T Field<T>(object target, string name) =>
            (T)typeof(UIItemsPurchasePopup).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        // The HUD's free coins button offers the shipped video product's dublons; its yes, with an ad filled, plays the
        // video and gives them.
        [Fact]
        public void TheHudsFreeCoinsOfferTheVideoProductsDublonsWhichAWatchedVideoGives()
        {
            var scene = QuestsFromTheGameTests.NewGame();
            var player = scene.Resolve<PlayerManager>().GetPlayerJson();
            var dublons = player.Dublon;
            var offer = scene.Resolve<UIVideoForDublons>();

            Taps.Tap(HpAlertTests.Field<UISimpleButton>(scene.Resolve<ShowFreeCoinsPanel>(), "_button"));
            Assert.Equal("10", Field<Text>(offer, "_cost").text);
            // TestAds.Fill is static and shared, so finally turns it off again even when the tap
            // throws.
            try
            {
                TestAds.Fill = true;
                Taps.Tap(Field<UISimpleButton>(offer, "_yesButton"));
            }
            finally
            {
                TestAds.Fill = false;
            }
            // The 10 given is the same amount the cost text showed.
            Assert.Equal(dublons + 10, player.Dublon);
        }
    }
}
