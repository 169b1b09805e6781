using Acme.Gui.Controllers;
using Acme.Market;
using Start;
using Survival.Data;
using Survival.SpecialOfferModul;
using Survival.Views.UIView;
using Survival.Windows.Panels;
using UnityEngine;
using Xunit;

namespace Game.Tests.Shop
{
    public class SpecialOfferTests
    {
        // The countdown runs from the second game started; the window opens once no window (the HUD
        // among them) is up, shows the first offer that may be shown, and closes on an unpaid buy.
        [Fact]
        public void TheSpecialOfferOpensFromTheSecondGameStartedAfterItsCountdown()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            // The window's prefab holds two layouts.
            var prefab = Resources.Load<UISpecialOffer>("Prefabs/UI/Offers/SpecialOfferWindow");
            typeof(UISpecialOffer).GetField("_views", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(prefab, new[] { Layout(prefab), Layout(prefab) });
            var iaps = default(IAPsDataBase);
            var kept = "";
            try
            {
                for (var start = 0; start < 2; start++)
                {
                    host.Load("GameScene");
                    var scene = host.Context.Container;
                    if (iaps == null)
                    {
                        iaps = scene.Resolve<IAPsDataBase>();
                        kept = JsonUtility.ToJson(iaps);
                        iaps.Items.Add(new IAPItem { Uid = "daily.pack", Type = IAPsType.SpecialOffer, Price = "1.99" });
                    }
                    JsonUtility.FromJsonOverwrite("{\"Mods\":{\"SpecialOfferParts\":{\"Tuples\":{\"bought\":{\"HasBought\":true,\"View\":0}," +
                        "\"daily\":{\"Iap\":\"daily.pack\",\"View\":1}}}}}", scene.Resolve<SpecialOfferData>());
                    var windows = scene.Resolve<WindowsController>();
                    windows.ClearAll();
                    for (var i = 0; i < 12; i++) scene.Resolve<SpecialOfferStarter>().Tick();
                    Assert.Equal(start == 1, windows.HasOpen<SpecialOfferManager>());
                }
                var view = host.Context.Container.Resolve<UISpecialOffer>();
                var layouts = view.GetComponentsInChildren<SpecialOfferViewSetter>(true);
                Assert.Equal(new[] { false, true }, System.Array.ConvertAll(layouts, l => l.gameObject.activeSelf));

                // The store answers unpaid: the window closes.
                System.Array.Find(layouts[1].GetComponentsInChildren<Survival.Widgets.UI.Button.UISimpleButton>(true), b => b.name == "_buyButton").OnClick();
                Assert.False(host.Context.Container.Resolve<SpecialOfferManager>().IsShown);
            }
            finally
            {
                if (iaps != null) JsonUtility.FromJsonOverwrite(kept, iaps);
            }
        }

        private static SpecialOfferViewSetter Layout(UISpecialOffer prefab)
        {
            var layout = new GameObject("Layout").AddComponent<SpecialOfferViewSetter>();
            layout.transform.SetParent(prefab.transform);
            Placeholders.Fill(layout);
            return layout;
        }
    }
}
