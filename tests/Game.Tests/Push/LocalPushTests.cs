/*
 * Drives local push notifications through four paths: a working station pushed as the game quits,
 * a tapped push that re-arms a reminder, the daily reminder and repeated pushes. The station test
 * runs on the shared test world and reads what reached the native bridge. The other three use
 * Build, which wires a small container around a recording notification service and one English
 * text, and then check what that service was asked to send.
 */
using System.Collections.Generic;
using Acme.Localization;
using Acme.Localization.Controllers;
using Acme.Localization.Enums;
using Containers.Models;
using Extentons.Bridge;
using Game.Tests.Inventory;
using LocalPushNotification.StationPush;
using Push.Local;
using Survival.Components;
using Survival.Controllers;
using Survival.Models;
using Spreadsheets.Time;
using Things.Models;
using UnityEngine;
using Xunit;
using Zenject;
using Object = UnityEngine.Object;

namespace Game.Tests.Push
{
    public class LocalPushTests
    {
        // The device's notification service: keeps what it is asked to show.
        private class TestNotifications : IPushProvider
        {
            /// <summary>
            /// Each SendPush becomes one entry. Repeat delay and count are dropped, so the repeats
            /// test only passes if the controller sends each repeat as its own call.
            /// </summary>
            public readonly List<(int Id, string Title, string Message, long Delay)> Sent = new List<(int, string, string, long)>();

            public void SendPush(int id, string title, string message, long startDelay, long repeatDelay, int repeatCount) =>
                Sent.Add((id, title, message, startDelay));

            /// <summary>
            /// Cancels are ignored, so Sent only ever grows within a test.
            /// </summary>
            public void CancelPush(int id) { }

            public void CancelAllPush() { }
        }

        /// <summary>
        /// The manager, the controller and the recorder all share one container, so pushes from
        /// either the manager or the controller land in the returned recorder.
        /// </summary>
        private static (LocalPushManager, LocalPushController, TestNotifications) Build()
        {
            var texts = ScriptableObject.CreateInstance<PlainLocalizationData>();
            // The only text the table holds; the daily test expects its Value as the message.
            texts.Tables.Add(new PlainLocalizationData.Table { Language = Language.En, Entries = { new PlainLocalizationData.Entry { Key = "PushNotification.Abandoned.1", Value = "Your camp misses you" } } });
            var notifications = new TestNotifications();
            var container = new DiContainer();
            container.Bind<PlainLocalizationData>().FromInstance(texts).AsSingle();
            container.BindInterfacesAndSelfTo<LocalizationManager>().AsSingle();
            container.Bind<LocalPushManager.Settings>().FromInstance(new LocalPushManager.Settings { PushCount = 1 }).AsSingle();
            container.Bind<BaseTimeProvider>().AsSingle();
            container.Bind<IPushProvider>().FromInstance(notifications).AsSingle();
            container.Bind<LocalPushController>().AsSingle();
            container.Bind<LocalPushManager>().AsSingle();
            return (container.Resolve<LocalPushManager>(), container.Resolve<LocalPushController>(), notifications);
        }

        // The program's chain: a station at work (two wood make a stone in ten seconds) is pushed, by the
        // station listener as the game quits, through the device's bridge when its stone is done.
        [Fact]
        public void AStationAtWorkIsPushedThroughTheDeviceWhenTheGameQuits()
        {
            var container = AddItemsTests.World();
            var station = new Station
            {
                Uid = "workshop", Kind = "manufacture", Upgrades = new StationUpgrade[0],
                Recipes = new[] { new StationRecipe { Uid = "stone", Duration = 10, Consume = new[] { new Ingredient { Thing = "wood", Amount = 2 } },
                    Result = new[] { new Ingredient { Thing = "stone", Amount = 1 } } } },
                Containers = new[] { new Storage.Settings("in", 2), new Storage.Settings("out", 1) }
            };
            station.Inject(InventoryTests.Database());
            container.Resolve<Stations>().List = new List<Station> { station };
            var component = new GameObject("Workshop").AddComponent<UIStationComponent>();
            // Overwrites the component's serialized _station with the station's Kind so
            // StationManager can match it to the station in Stations.
            JsonUtility.FromJsonOverwrite("{\"_station\":\"manufacture\"}", component);
            container.Resolve<StationManager>().Add(component, Vector3.zero);
            var instance = container.Resolve<StationManager>().FindInstance(component.Uid);
            instance.Manufacture.Recipe = station.Recipes[0];
            // Exactly the two wood the recipe consumes, so the stone is in production when the
            // game quits.
            instance.StorageInput.Cells[0].Put("wood", 2);

            // Calls the listener's OnApplicationQuit the way the engine would on quitting.
            EngineLoop.Send(Object.FindObjectOfType<StationPushListener>(), "OnApplicationQuit");

            var calls = ((NativeBridge)container.Resolve<INativeBridge>()).Calls;
            // Pushes are cleared before any new one is sent.
            Assert.Equal("LocalPush_CancelAllPush", calls[0].Method);
            var push = Assert.Single(calls, c => c.Method == "LocalPush_SendPush" && (int)c.Args[0] == 100);
            // The ten-second recipe, less the little time already run, leaves a start delay of 8
            // to 10 seconds.
            Assert.InRange((long)push.Args[3], 8, 10);
        }

        [Fact]
        public void ATappedPushReArmsTheUncollectedLightningReminderWhileItsFlagIsSet()
        {
            var (_, controller, notifications) = Build();
            var container = new DiContainer();
            container.Bind<IPushController>().FromInstance(controller).AsSingle();
            container.Bind<PushManager>().AsSingle();
            var pushes = container.Resolve<PushManager>();
            var opened = new List<int>();
            // A static hook, so it records every tapped id in order across both clicks.
            PushManager.OnLocalOpened = opened.Add;

            // The flag is still unset here, so this tap sends nothing; only the tap on 202 re-arms
            // the reminder.
            pushes.OnLocalPushClicked(201);
            SharedAware.Aware.SetBool(LocalPushIDs.Lightning_NotCollect.GetDescription(), true);
            pushes.OnLocalPushClicked(202);
            // The flag lives in shared storage, so it is reset to keep other tests from seeing it.
            SharedAware.Aware.SetBool(LocalPushIDs.Lightning_NotCollect.GetDescription(), false);

            var push = Assert.Single(notifications.Sent);
            Assert.Equal((int)LocalPushIDs.Lightning_NotCollect, push.Id);
            // About five minutes, allowing a few seconds for elapsed time.
            Assert.InRange(push.Delay, 290, 300);
            Assert.Equal(new[] { 201, 202 }, opened);
        }

        [Fact]
        public void TheDailyReminderGoesOutADayOnInPrimeTime()
        {
            var (manager, _, notifications) = Build();
            var now = System.DateTime.Now;

            manager.SendPushOnceDay();

            var push = Assert.Single(notifications.Sent);
            // A day on when its hour is one of prime time's, else at tomorrow's first such hour (the delay is given in whole seconds).
            var at = now.Hour > 9 && now.Hour < 19 ? now.AddDays(1) : now.Date.AddDays(1).AddHours(10);
            // For example, at 14:00 the delay is 86400 seconds; at 20:00 it is 14 hours to 10:00,
            // 50400 seconds. The two-second margin covers the time between reading now and the
            // call.
            Assert.InRange(push.Delay, (long)(at - now).TotalSeconds - 2, (long)(at - now).TotalSeconds);
            Assert.Equal("Your camp misses you", push.Message);
        }

        [Fact]
        public void RepeatsShareTheIdAndFollowEachOtherByTheRepeatDelay()
        {
            var (_, controller, notifications) = Build();

            // Id 5, first after 600 seconds, then every 300 seconds, three times: 600, 900, 1200.
            controller.SendRepeatPush(5, "t", "m", 600, 300, 3);

            Assert.All(notifications.Sent, p => Assert.Equal(5, p.Id));
            // Each lower bound sits ten seconds under its nominal delay so that time passing
            // during the test is tolerated.
            Assert.Collection(notifications.Sent,
                p => Assert.InRange(p.Delay, 590, 600),
                p => Assert.InRange(p.Delay, 890, 900),
                p => Assert.InRange(p.Delay, 1190, 1200));
        }
    }
}
