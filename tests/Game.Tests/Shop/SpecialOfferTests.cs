using Acme.Gui.Controllers;
using Acme.Market;
using Offers.ManyItemOffer;
using Start;
using Survival.SpecialOfferModul;
using UnityEngine;
using Xunit;

namespace Game.Tests.Shop
{
    public class SpecialOfferTests
    {
        /// <summary>
        /// The countdown runs from the second game started; the pack opens once no window (the HUD
        /// among them) is up.
        /// </summary>
        [Fact]
        public void TheDailyPackOpensFromTheSecondGameStartedAfterItsCountdown()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            var iaps = default(IAPsDataBase);
            var kept = "";
            try
            {
                for (var start = 0; start < 2; start++)
                {
                    host.Load("GameScene");
                    if (iaps == null)
                    {
                        iaps = host.Context.Container.Resolve<IAPsDataBase>();
                        kept = JsonUtility.ToJson(iaps);
                        iaps.Items.Add(new IAPItem { Uid = "daily.pack", Type = IAPsType.SpecialOffer, Price = "1.99" });
                    }
                    var windows = host.Context.Container.Resolve<WindowsController>();
                    windows.ClearAll();
                    for (var i = 0; i < 12; i++) host.Context.Container.Resolve<SpecialOfferStarter>().Tick();
                    Assert.Equal(start == 1, windows.HasOpen<ManyItemsOfferManager>());
                }
            }
            finally
            {
                if (iaps != null) JsonUtility.FromJsonOverwrite(kept, iaps);
            }
        }
    }
}
