/*
 * Tests the shop's purchase flows, the mail, loot boxes, funded boxes, backpack upgrades and daily
 * prizes against a fully loaded game scene resolved from its container. Each test loads
 * "GameScene" fresh, changes only the data assets it needs after snapshotting them with Keep, then
 * drives the managers or taps their views and checks the player's dublons, container counts, mail
 * messages or view cells. Store purchases go through StoreClient, which answers unpaid until
 * SetPaid is called for a product uid, so several tests buy twice: once expecting nothing, then
 * again after SetPaid. xUnit makes a new instance for each test and disposes it afterwards, so
 * Dispose puts every kept asset back before the next test loads the same assets.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Billing.Client;
using Acme.Market;
using Acme.Merchant;
using DefaultNamespace;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using DefaultNamespace.AdvancedShop.AdvancedShopMailPanel;
using DefaultNamespace.AdvancedShop.AdvancedShopMailPanel.Filters;
using DefaultNamespace.ModernShop.FundedBox;
using DefaultNamespace.ModernShop.Mail;
using DropContainers.Resource;
using Dublons.Signals;
using ModernShop.LootBox;
using ModernShop.LootBox.Data;
using Survival.Widgets.UI.Button;
using Things.Models;
using Start;
using Survival.Controllers;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Shop
{
    public class ShopJobsTests : System.IDisposable
    {
        // The assets stay loaded across tests, as in Unity: each test gives back the data it changed.
        private readonly List<(Object Asset, string Json)> _kept = new List<(Object, string)>();

        /// <summary>
        /// Snapshots the asset's serialized fields as JSON before the caller changes it, and
        /// returns the same asset so the call can wrap a Resolve inline. JsonUtility only covers
        /// public and [SerializeField] fields, so state held elsewhere on the asset is not put
        /// back.
        /// </summary>
        private T Keep<T>(T asset) where T : Object
        {
            _kept.Add((asset, JsonUtility.ToJson(asset)));
            return asset;
        }

        /// <summary>
        /// Restores in reverse order so that an asset kept twice gets its earliest snapshot, taken
        /// before any change, applied last.
        /// </summary>
        public void Dispose() => Enumerable.Reverse(_kept).ToList().ForEach(k => JsonUtility.FromJsonOverwrite(k.Json, k.Asset));

        /// <summary>
        /// Resets the engine loop and deletes PlayerPrefs before loading, so the scene starts
        /// without another test's pending frames or saved player state.
        /// </summary>
        private DiContainer Scene()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            return host.Context.Container;
        }

        /// <summary>
        /// Adds a product with a single reward to the IAP database; the database is kept first, so
        /// Dispose removes the product again.
        /// </summary>
        private void Product(DiContainer scene, string uid, IAPsType type, Valuable reward)
        {
            Keep(scene.Resolve<IAPsDataBase>()).Items.Add(new IAPItem { Uid = uid, Type = type, Price = "0.99", Rewards = new List<Valuable> { reward } });
        }

        [Fact]
        public void TheShopPanelSellsAOneTimeProductOnlyWhenTheStoreAnswersPaidAndThenHidesIt()
        {
            var scene = Scene();
            // A 30-dublon reward under the uid that the shop cell below buys.
            Product(scene, "Big_dublons", IAPsType.Shop, new Valuable { Type = ValuableType.Dublons, Amount = 30 });
            // A rubric "dublons" whose only cell buys "Big_dublons" and is marked IsBoughtOneTime.
            Keep(scene.Resolve<AdvancedShopData>()).ShopRubrics.Add(new AdvancedShopRubricValue
            {
                Uid = "dublons", Icon = "",
                Cells = new List<AdvancedShopCellValue>
                {
                    new AdvancedShopCellValue { PurchaseUid = "Big_dublons", Uid = "Big_dublons", IsBoughtOneTime = true, AdditionalData = new AdditionalCellData { Items = new List<ItemForAdd>() } }
                }
            });
            // The assertions read Dublon from this same player object, so the purchase has to
            // change it in place.
            var player = scene.Resolve<PlayerManager>().GetPlayerJson();
            var panel = scene.Resolve<AdvancedShopPanelManager>();
            var view = scene.Resolve<AdvancedShopPanelView>();

            panel.Show("dublons");
            Assert.Single(view.Cells.All);
            // The store still answers unpaid, so this buy credits nothing.
            panel.OnBuy("Big_dublons");
            Assert.Equal(0, player.Dublon);

            // Once the store answers paid for this uid, the same OnBuy credits the 30 dublons,
            // marks the product bought and leaves the view with no cell, without another Show.
            scene.Resolve<StoreClient>().SetPaid("Big_dublons");
            panel.OnBuy("Big_dublons");
            Assert.Equal(30, player.Dublon);
            Assert.True(scene.Resolve<AdvancedShopManager>().IsBought("Big_dublons"));
            Assert.Empty(view.Cells.All);
        }

        // A video cell shows while a video is ready to watch, and not while none is.
        [Fact]
        public void TheShopPanelShowsAVideoCellOnlyWhileAVideoIsReady()
        {
            // The panel has the rubric's video cell from the start, but no ad has been loaded yet.
            var scene = Scene();
            Keep(scene.Resolve<AdvancedShopData>()).ShopRubrics.Add(new AdvancedShopRubricValue
            {
                Uid = "videos", Icon = "",
                Cells = new List<AdvancedShopCellValue>
                {
                    new AdvancedShopCellValue { PurchaseUid = "Video_wood", Uid = "Video_wood", Type = AdvancedShopCellType.VideoCell, AdditionalData = new AdditionalCellData { Items = new List<ItemForAdd>() } }
                }
            });
            var panel = scene.Resolve<AdvancedShopPanelManager>();
            var view = scene.Resolve<AdvancedShopPanelView>();

            panel.Show("videos");
            // With no video ready, Show leaves out the rubric's only cell.
            Assert.Empty(view.Cells.All);

            // TestAds.Fill is static, so the finally turns it off again even if Preload or Show
            // throws, and later tests get no filled ads.
            try
            {
                GoogleMobileAds.Api.TestAds.Fill = true;
                // With Fill on, the preload makes a video ready, and the panel is shown again
                // before the check.
                scene.Resolve<AdvertiseShow>().Preload(Advertising.Enums.AdvertiseType.Video);
                panel.Show("videos");
            }
            finally
            {
                GoogleMobileAds.Api.TestAds.Fill = false;
            }
            Assert.Single(view.Cells.All);
        }

        // The backpack window opened by the HUD's backpack button: its buy button (the next size for its dublons).
        private static UISimpleButton BackpackBuyButton(DiContainer scene, string button = "_buyCells")
        {
            // Opens the backpack window through the HUD's backpack button, then reads the private
            // button field through UIInventoryPanelExtendable, the type that declares it, because
            // reflection on the derived type does not return a base class's private fields.
            Taps.Tap(Hud.HpAlertTests.Field<UISimpleButton>(scene.Resolve<Survival.Views.UIView.UIHudControlsPanel>(), "_backpackButton"));
            var backpack = scene.Resolve<Survival.Drag.PlayerBackpacks.UIInventoryPanelWithPlayerBackpacks>();
            return (UISimpleButton)typeof(UIInventoryPanelExtendable).GetField(button, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(backpack);
        }

        // The backpack window's buy button offers the next size for its dublons: with too few, the popup that opens
        // sends the player, as it closes, to the bank, which shows the shop's first rubric; a good's cell tapped buys
        // nothing while the store answers unpaid, its things once paid.
        [Fact]
        public void TheBankOpenedByTheBackpacksBuyButtonShowsTheShopsGoodsAndACellBuysOnlyWhenTheStoreAnswersPaid()
        {
            // The HUD tests' scene, with the action buttons set up.
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            var wood = scene.Resolve<Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>().GetLargeBackpack();
            // Wood in the large backpack before any purchase; paid purchases below add to this
            // count.
            var kept = wood.Count("wood");
            // The buy button with too few dublons opens the not-enough-space popup, and closing it
            // must leave the bank as the current window.
            Taps.Tap(BackpackBuyButton(scene));
            Taps.Tap(Hud.HpAlertTests.Field<UISimpleButton>(scene.Resolve<Survival.Views.UIView.UINotEnoughSpacePopup>(), "_closeButton"));
            Assert.IsType<Survival.Windows.BankManager>(scene.Resolve<global::Acme.Gui.Controllers.WindowsController>().Current);

            var cells = scene.Resolve<AdvancedShopPanelView>().Cells.All.ToList();
            // The bank shows the shop's first rubric, whose cells are these two, in this order.
            Assert.Equal(new[] { "wood_pack", "dublons_pack" }, cells.Select(c => c.Uid));
            // Unpaid, tapping the wood pack leaves the wood count unchanged.
            Taps.Tap(cells[0]);
            Assert.Equal(kept, wood.Count("wood"));

            // After SetPaid, the same tap adds the pack's 20 wood to the large backpack.
            scene.Resolve<StoreClient>().SetPaid("wood_pack");
            Taps.Tap(cells[0]);
            Assert.Equal(kept + 20, wood.Count("wood"));
        }

        // With 80 dublons either buy button (the second, its view's `_buyVideo`, is handed the extension's NextWithRefresh)
        // takes the next size's 50 and the bag (and the window's grid) gains the 8 cells the shipped first backpack's next
        // size (24) has over its 16.
        [Theory]
        [InlineData("_buyCells")]
        [InlineData("_buyVideo")]
        public void TheBackpacksBuyButtonWithEnoughDublonsAddsTheNextSizesCellsAndTakesItsPrice(string button)
        {
            // The next size costs 50 dublons, so 80 leaves 30 after the buy.
            var scene = Hud.HudControlsTests.SceneWithActionButtons();
            var player = scene.Resolve<PlayerManager>().GetPlayerJson();
            player.Dublon = 80;
            var backpacks = scene.Resolve<Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>();
            // Both the bag and the player container are recorded, since each should grow by the
            // same 8 cells (16 to 24).
            var (cells, things) = (backpacks.Bag.Length, backpacks.PlayerContainer.Length);
            var buy = BackpackBuyButton(scene, button);
            // The window's grid must match the bag's size before the buy and again after it.
            var grid = Hud.HpAlertTests.Field<Survival.Widgets.UIDragContainerDisplay>(scene.Resolve<Survival.Drag.PlayerBackpacks.UIInventoryPanelWithPlayerBackpacks>(), "_inventory");
            Assert.Equal(cells, grid.GetContainerSize());

            Taps.Tap(buy);
            // Traced with 80 dublons: (80 − 50, bag + 8, grid + 8, container + 8).
            Assert.Equal((30, cells + 8, cells + 8, things + 8), (player.Dublon, backpacks.Bag.Length, grid.GetContainerSize(), backpacks.PlayerContainer.Length));
        }

        [Fact]
        public void ALootBoxBoughtForDublonsGoesToTheMailAndOpensFromItIntoItsThings()
        {
            var scene = Scene();
            // Shrinks the item database to a key and wood that stacks to 20.
            JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"key\"},{\"_uid\":\"wood\",\"StackSize\":20}]}", Keep(scene.Resolve<Items>()));
            Product(scene, "lootbox_small", IAPsType.Lootbox, new Valuable { Type = ValuableType.Item, Name = "lootbox_small", Amount = 1 });
            var boxes = Keep(scene.Resolve<LootBoxes>());
            boxes.List.Add(new LootBoxModel
            {
                Uid = "lootbox_small", RequiredItemToOpen = "key",
                Items = new List<LootBoxModel.LootBoxItemEntry> { new LootBoxModel.LootBoxItemEntry { Name = "wood", Count = 3, Chance = 100 } }
            });
            // The box costs 20 dublons when bought for dublons.
            boxes.Buys.Add(new LootboxBuyData { Uid = "lootbox_small", Head = "Small", Count = 1, Cost = "1.99", Icon = "", DublonCost = 20 });
            var mail = scene.Resolve<MailManager>();
            var buyer = scene.Resolve<AdvancedShopLootBoxesBuyer>();
            var player = scene.Resolve<PlayerManager>().GetPlayerJson();

            // With the fresh player's dublons the buy fails, and no box reaches the mail.
            buyer.BuyLootBox("lootbox_small", 0);
            Assert.Equal(0, mail.GetLootboxCount("lootbox_small"));

            // Giving 30 dublons lets the same buy go through: 30 − 20 leaves 10, and one small box
            // is in the mail.
            scene.Resolve<DublonSignals>().GiveDublons(UI.MoneyType.Donat, 30);
            buyer.BuyLootBox("lootbox_small", 0);
            // Another box put in the mail after it keeps its own message.
            mail.AddMail(new ItemForAdd("superbox", 1));
            Assert.Equal((10, 1), (player.Dublon, mail.GetLootboxCount("lootbox_small")));

            // The box's purchase message is found by its "lootbox" placement.
            var message = mail.GetPurchases().Find(m => m.Placement == "lootbox");
            // Taking the box from the mail succeeds and drops its mail count to 0.
            Assert.True(buyer.TakeLootBox(message, 0, false, null));
            Assert.Equal(0, mail.GetLootboxCount("lootbox_small"));
            // Searches the loot box window's children, inactive ones included, for the open button
            // by name.
            var open = System.Array.Find(scene.Resolve<LootboxWindow>().GetComponentsInChildren<UISimpleButton>(true), b => b.name == "_openButton");
            Taps.Tap(open);
            // With a 100 chance, opening gives 3 wood, which arrives as a mail message.
            Assert.Contains(mail.GetMessages(), m => m.Item == "wood" && m.Quantity == 3);
        }

        [Fact]
        public void AFundedBoxSendsItsRewardOnlyWhenTheStoreAnswersPaid()
        {
            var scene = Scene();
            // Wood is the only item and the drop containers' only prize.
            JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"wood\",\"StackSize\":20}]}", Keep(scene.Resolve<Items>()));
            Keep(scene.Resolve<DropContainersData>()).Prize = new[] { "wood" };
            // The box's reward strings ask for 10 wood, while the store product's own reward is 1
            // wood.
            Keep(scene.Resolve<AdvancedShopData>()).FundedBoxes.Add(new AdvancedShopData.FundedBoxValue
                { IapId = "funded_box", Icon = "", Count = 3, Reward = new[] { "reward:wood", "count:10" } });
            Product(scene, "funded_box", IAPsType.Shop, new Valuable { Type = ValuableType.Item, Name = "wood", Amount = 1 });
            var shop = scene.Resolve<FundedBoxShop>();
            var mail = scene.Resolve<MailManager>();
            var bought = 0;

            // Unpaid, the callback is not called and no wood is mailed.
            shop.BuyFundedBox(() => bought++);
            Assert.Equal(0, bought);
            Assert.DoesNotContain(mail.GetMessages(), m => m.Item == "wood");

            // Paid, the callback runs once and the mail gets 10 wood, the funded box's count
            // rather than the product's amount of 1.
            scene.Resolve<StoreClient>().SetPaid("funded_box");
            shop.BuyFundedBox(() => bought++);
            Assert.Equal(1, bought);
            Assert.Contains(mail.GetMessages(), m => m.Item == "wood" && m.Quantity == 10);
        }

        [Fact]
        public void AMailTakenInTheMailPanelStaysTakenAfterAFilterIsPicked()
        {
            var scene = Scene();
            JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"wood\",\"StackSize\":20}]}", Keep(scene.Resolve<Items>()));
            var mail = scene.Resolve<MailManager>();
            // A single message of 2 wood is put in the mail.
            mail.AddMail(new ItemForAdd("wood", 2));
            var view = scene.Resolve<AdvancedShopMailPanelView>();
            // The panel's filter "All", as its prefab holds it.
            var filters = view.GetComponentInChildren<AdvancedShopFilters>(true);
            // The container instantiates the "All" filter's placeholder prefab, so it is injected,
            // and puts it under the filters.
            var all = scene.InstantiatePrefabForComponent<AdvancedShopFilterButton>(Placeholders.Asset(typeof(AdvancedShopFilterButton), "All"), filters.transform);
            ((List<AdvancedShopFilterButton>)typeof(AdvancedShopFilters).GetField("_buttons", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(filters)).Add(all);
            scene.Resolve<AdvancedShopMailPanelManager>().Show();
            var take = System.Array.Find(view.GetComponentsInChildren<UISimpleButton>(true), b => b.name == "_takeButton");

            // Taking the only message empties the mail.
            Taps.Tap(take);
            Assert.Empty(mail.GetMessages());
            // Picking a filter refreshes the panel, and the take button must stay hidden.
            Taps.Tap(all);
            Assert.False(take.gameObject.activeInHierarchy);
        }

        [Fact]
        public void TheDailyPrizeGoesToTheMailOnceItsDayHasComeByTheServersTime()
        {
            var scene = Scene();
            // A temporary folder acts as the server, and its time.php holds the time in whole
            // seconds.
            var server = System.IO.Directory.CreateTempSubdirectory().FullName;
            // The time is DateTime.Now's ticks in seconds, plus 1.
            System.IO.File.WriteAllText(System.IO.Path.Combine(server, "time.php"), (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond + 1).ToString());
            JsonUtility.FromJsonOverwrite("{\"_serverName\":\"file://" + server + "/\"}", Keep(scene.Resolve<ExtraSettings>()));
            JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"wood\",\"StackSize\":20}]}", Keep(scene.Resolve<Items>()));
            // Day 1's prize is 2 wood and day 2's is 3 wood.
            Keep(scene.Resolve<RewardsData>()).GetDailyRewards().AddRange(new[] { new ItemForAdd("wood", 2), new ItemForAdd("wood", 3) });
            var daily = scene.Resolve<DailyRewardsManager>();
            var mail = scene.Resolve<MailManager>();
            var loaded = new List<bool>();

            // Before the server's time loads, the day is counted by the local clock, asked twice alike.
            Assert.Equal(new[] { 1, 1 }, new[] { daily.GetActualDay(), daily.GetActualDay() });
            // Frames run without the scene's own loading of the next scene.
            daily.StartGetPrize(loaded.Add);
            EngineLoop.Frame();
            daily.StartGetPrize(loaded.Add);
            EngineLoop.Frame();

            // Both callbacks report true, yet only day 1's 2 wood is mailed once, so asking again
            // on the same day gives no second prize.
            Assert.Equal(new[] { true, true }, loaded);
            Assert.Equal(1, daily.ActualDay);
            Assert.Single(mail.GetMessages(), m => m.Item == "wood" && m.Quantity == 2);
            // The next prize waits for its day: about a day after the first is taken, half a day after the second (taken at 36 h).
            Assert.InRange(daily.TimeController.RemainingTimeSpan, 86000, 86400);
            // Moves the server's time 36 hours ahead, so day 2's prize is due and the next one is
            // 12 hours away.
            System.IO.File.WriteAllText(System.IO.Path.Combine(server, "time.php"), (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond + 36 * 3600).ToString());
            daily.StartGetPrize(loaded.Add);
            EngineLoop.Frame();
            Assert.Equal(2, daily.ActualDay);
            Assert.InRange(daily.TimeController.RemainingTimeSpan, 42800, 43200);
        }

        [Fact]
        public void TheDailyPrizePanelShowsItsTabsPrizesOnceTheServersTimeHasLoaded()
        {
            var scene = Scene();
            var server = System.IO.Directory.CreateTempSubdirectory().FullName;
            // The server's time is the current time.
            System.IO.File.WriteAllText(System.IO.Path.Combine(server, "time.php"), (System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond).ToString());
            JsonUtility.FromJsonOverwrite("{\"_serverName\":\"file://" + server + "/\"}", Keep(scene.Resolve<ExtraSettings>()));
            JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"wood\",\"StackSize\":20}]}", Keep(scene.Resolve<Items>()));
            Keep(scene.Resolve<RewardsData>()).GetDailyRewards().AddRange(new[] { new ItemForAdd("wood", 2), new ItemForAdd("wood", 3) });
            // The panel's prefab holds its two tabs and a cell a day.
            var view = scene.Resolve<DailyRewardPanelView>();
            // Two plain buttons stand in for the daily and weekly tabs.
            var tabs = new[] { new GameObject("daily").AddComponent<UISimpleButton>(), new GameObject("weekly").AddComponent<UISimpleButton>() };
            // A single cell from its placeholder prefab, instantiated through the container under
            // the view.
            var cell = scene.InstantiatePrefabForComponent<DailyRewardCell>(Placeholders.Asset(typeof(DailyRewardCell), "Cell"), view.transform);
            // Sets the view's private tab and cell fields directly.
            typeof(DailyRewardPanelView).GetField("_tabs", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(view, tabs);
            typeof(DailyRewardPanelView).GetField("_cells", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(view, new List<DailyRewardCell> { cell });

            // Attaches the panel, then runs one frame so the server's time can load.
            scene.Resolve<DailyRewardsPanelManager>().Attach(null);
            EngineLoop.Frame();

            // The cell shows day 1's quantity of 2, and only the first tab can be tapped.
            Assert.Equal("2", Hud.HpAlertTests.Field<UnityEngine.UI.Text>(cell, "_quantity").text);
            Assert.Equal((true, false), (tabs[0].interactable, tabs[1].interactable));
        }
    }
}
