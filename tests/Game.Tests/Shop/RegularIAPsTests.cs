/*
 * Tests the regular IAPs bank panel. Before the scene loads, the constructor adds a 50-dublon tiny
 * bank product to the IAP database asset loaded from Resources; it keeps the asset's JSON so
 * Dispose can write it back after each test. One test fills the panel and checks that its one
 * product cell pays only after the store client marks it paid. The other builds the prefab paths
 * the panel needs, taps the video cell and checks that the dublons arrive only once an ad has
 * loaded.
 */
using System.Collections.Generic;
using System.Reflection;
using Acme.Billing.Client;
using Acme.Market;
using Acme.Merchant;
using Advertising.Enums;
using DefaultNamespace;
using GoogleMobileAds.Api;
using Plugins.Extensions.Acme.Market.Controllers;
using Start;
using Survival.Controllers;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Cells_Controllers;
using Survival.Windows.Panels;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenject;

namespace Game.Tests.Shop
{
    /// <summary>
    /// xUnit builds an instance per test and calls Dispose after it, so each test gets a fresh
    /// scene and a restored product list.
    /// </summary>
    public class RegularIAPsTests : System.IDisposable
    {
        private readonly DiContainer _scene;
        private readonly IAPsDataBase _iaps;
        private readonly string _kept;

        public RegularIAPsTests()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            // The products, as the game's data holds them when the scene loads.
            _iaps = Resources.Load<IAPsDataBase>("IAPsDataBase");
            // The JSON is taken before the product is added, so writing it back in Dispose removes
            // the product again.
            _kept = JsonUtility.ToJson(_iaps);
            _iaps.Items.Add(new IAPItem { Uid = "bank.tiny", Type = IAPsType.BankTiny, Price = "0.99", ImagePath = "Icons/bank", Rewards = new List<Valuable> { new Valuable { Type = ValuableType.Dublons, Amount = 50 } } });
            var host = new Host();
            host.Load("GameScene");
            _scene = host.Context.Container;
        }

        public void Dispose() => JsonUtility.FromJsonOverwrite(_kept, _iaps);

        [Fact]
        public void TheBanksPackBoughtFromItsCellGivesItsDublonsOnlyWhenTheStoreAnswersPaid()
        {
            var player = _scene.Resolve<PlayerManager>().GetPlayerJson();
            var view = _scene.Resolve<UIRegularIAPsPanel>();
            _scene.Resolve<RegularIAPsManager>().Listen();
            // The panel is filled from the market's recipes and the database list, which now holds
            // "bank.tiny".
            view.SetRecipes(_scene.Resolve<MarketProxy>().Recipes, _iaps.Items);

            // Only one cell in the panel is expected to carry an id, and it must be the added
            // product.
            var cell = Assert.Single(view.GetComponentsInChildren<UIRegularIAPCell>(true), c => c.ID != null);
            Assert.Equal("bank.tiny", cell.ID);
            // Unpaid, the click gives no dublons.
            cell.Click();
            Assert.Equal(0, player.Dublon);

            _scene.Resolve<StoreClient>().SetPaid("bank.tiny");
            cell.Click();
            Assert.Equal(50, player.Dublon);
        }

        // An ad loads, as the test makes one ready.
        private void LoadAnAd()
        {
            // Fill is on only for this one preload and is turned off in finally, even if Preload
            // throws.
            try
            {
                TestAds.Fill = true;
                _scene.Resolve<AdvertiseShow>().Preload(AdvertiseType.Video);
            }
            finally
            {
                TestAds.Fill = false;
            }
        }

        /// <summary>
        /// Walks a slash-separated path from root, reusing existing children and creating any that
        /// are missing, and returns the last one. For example, "Info/Coins/Buy/Button" on an empty
        /// root makes Info, Coins, Buy and Button in turn; a second call returns the same
        /// transform.
        /// </summary>
        private static Transform Path(Transform root, string path)
        {
            foreach (var part in path.Split('/'))
            {
                var child = root.Find(part);
                if (child == null)
                    (child = new GameObject(part).transform).SetParent(root);
                root = child;
            }
            return root;
        }

        [Fact]
        public void TheBanksVideoCellGivesTheVideoProductsDublonsOnceAnAdHasPlayed()
        {
            var player = _scene.Resolve<PlayerManager>().GetPlayerJson();
            var view = _scene.Resolve<UIRegularIAPsPanel>();
            // The panel's prefab: its coins buttons and restore bar, and the main group its popups go under.
            var group = Resources.Load<GameObject>("gui2/Views/UIView/7. RegularIAPS/UIRegularIAPsPanelGroup").transform;
            // The prefab group gets alert and button components at its buy and restore button
            // paths, and a localized text at the buy button's value.
            Path(group, "Info/Coins/Buy/Button").gameObject.AddComponent<ButtonAlert>();
            Path(group, "Info/Coins/Restore/Button").gameObject.AddComponent<ButtonAlert>().gameObject.AddComponent<Button>();
            Path(group, "Info/Coins/Buy/Button/Icon/Value").gameObject.AddComponent<UITextLocalization>();
            // The view gets the restore bar's progress and fill objects.
            Path(view.transform, "Info/Coins/Restore/Progress");
            Path(view.transform, "Info/Coins/Restore/Fill");
            new GameObject("Main").AddComponent<UIGroupMain>().MarketPopupManager = new GameObject("Popups");
            var manager = _scene.Resolve<RegularIAPsManager>();
            manager.Attach(new GameObject("Bank").transform);
            manager.Listen();
            // The video cell's show button is private, so it is read by reflection.
            var video = (UISimpleButton)typeof(UIVideoCell).GetField("_showButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view.VideoCell);

            // Tapping with no ad loaded gives nothing. Loading an ad afterwards pays the 10
            // dublons, so the reward follows the ad and not the tap alone.
            Taps.Tap(video);
            Assert.Equal(0, player.Dublon);
            LoadAnAd();
            Assert.Equal(10, player.Dublon);
        }
    }
}
