/*
 * Checks the dublon signals on a loaded game scene. Giving 30 and taking 25 leaves 5 with no
 * offer. Taking 25 again, more than the 5 held, leaves the balance at 5 and opens the dublons
 * offer once.
 */
using Dublons.Signals;
using Start;
using Survival.Controllers;
using UnityEngine;
using Xunit;

namespace Game.Tests.Shop
{
    public class DublonsTests
    {
        [Fact]
        public void DublonsPayWhenThePlayerHasEnoughAndAskForAnOfferWhenNot()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var player = host.Context.Container.Resolve<PlayerManager>().GetPlayerJson();
            var signals = host.Context.Container.Resolve<DublonSignals>();
            var offered = 0;
            signals.OpenDublonsOffer.Listen((count, place) => offered++);

            signals.GiveDublons(UI.MoneyType.Donat, 30);
            signals.Take(UI.MoneyType.Donat, 25);
            Assert.Equal((5, 0), (player.Dublon, offered));

            signals.Take(UI.MoneyType.Donat, 25);
            Assert.Equal((5, 1), (player.Dublon, offered));
        }
    }
}
