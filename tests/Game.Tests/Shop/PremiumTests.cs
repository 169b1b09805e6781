/*
 * Fires the open signal for the privacy notice and taps its private accept button; after a frame
 * the premium window is expected to be shown. Each purchase first raises an alert, and the store
 * is reached after the alert closes. With the store unpaid, premium stays off. Once the store
 * client marks "_subscribe_1month" paid, the same steps turn it on.
 */
using System.Reflection;
using Acme.Billing.Client;
using Acme.Gui.Signals;
using MainScreen.Premium;
using Start;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Windows;
using UnityEngine;
using Xunit;

namespace Game.Tests.Shop
{
    public class PremiumTests
    {
        [Fact]
        public void ThePrivacyNoticeLeadsToThePremiumWhichTheStoreSellsOnlyWhenPaid()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var premium = container.Resolve<PremiumWindowNewManager>();
            var view = container.Resolve<PremiumWindowNew>();
            var alert = container.Resolve<AlertAttentionPopupManager>();

            new OpenSignal<PrivacyUpdateManager>(container).Fire();
            // The accept button is private, so it is read from the resolved privacy view by
            // reflection.
            Taps.Tap((UISimpleButton)typeof(UIPrivacyUpdateView).GetField("_accept", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(container.Resolve<UIPrivacyUpdateView>()));
            EngineLoop.Frame();
            Assert.True(premium.IsShown);

            // The purchase asks first (the alert), then goes to the store: unpaid, nothing is bought.
            view.Buy.OnClick();
            Assert.True(alert.IsShown);
            alert.Close();
            Assert.False(global::Acme.Premium.Config.IsPremium);

            container.Resolve<StoreClient>().SetPaid("_subscribe_1month");
            view.Buy.OnClick();
            alert.Close();
            Assert.True(global::Acme.Premium.Config.IsPremium);
        }
    }
}
