/*
 * Opens an ingredient mixer's upgradable panel in a loaded game scene and buys a recipe slot with
 * dublons. The parts the panel needs are added by reflection. Buttons go on its private
 * GameObjects, and two result slots go into its result display's private _input. The player's
 * balance is set to exactly 15 by giving the difference. One buy then leaves 5, and a second buy
 * is refused.
 */
using Containers.Models;
using System.Collections.Generic;
using Dublons.Signals;
using Start;
using Survival.Components;
using Survival.Controllers;
using Survival.Models;
using Survival.Signals;
using Survival.Views;
using Survival.Views.UIPanels;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Crafting
{
    public class StationUpgradableTests
    {
        // An ingredient mixer built and opened shows its upgradable panel in the backpack window; the
        // slot's buy takes its price (10 dublons) from a player who has it, and nothing from one who hasn't.
        [Fact]
        public void TheMixersPanelBuysASlotForItsPriceInDublons()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            container.Resolve<Stations>().List = new List<Station> { new Station
            {
                Uid = "ingredient_mixer", Kind = "ingredient_mixer", Recipes = new StationRecipe[0], Upgrades = new StationUpgrade[0],
                Containers = new[] { new Storage.Settings("in", 1), new Storage.Settings("out", 1) }
            } };
            var mixer = new GameObject("Mixer").AddComponent<UIStationComponent>();
            JsonUtility.FromJsonOverwrite("{\"_station\":\"ingredient_mixer\"}", mixer);
            container.Resolve<StationManager>().Add(mixer, Vector3.zero);
            // The prefab's parts: the new slot's, the recipe choice's and the cook buttons, two inputs.
            var view = container.Resolve<UIStationUpgradablePanel>();
            var slot = Part(view, "_openNewSlot");
            slot.AddComponent<Button>();
            slot.AddComponent<UISimpleButton>();
            Part(view, "_choiseRecipe").AddComponent<Button>();
            Part(view, "_actionButton").AddComponent<Button>();
            var result = Field(view, "_resultDisplay");
            // The result display's _input is looked up on the display's own type, because that
            // private field is declared there and not on the panel.
            result.GetType().GetField("_input", Flags).SetValue(result, new[] { Slot(), Slot() });

            container.Resolve<OpenStation>().Invoke("ingredient_mixer");
            EngineLoop.Frame();
            Assert.Same(container.Resolve<UIBackpackView>().Main, view.transform.parent);

            var player = container.Resolve<PlayerManager>().GetPlayerJson();
            // Giving 15 minus the current balance sets it to exactly 15 whatever the scene started
            // with; if the scene started above 15, the amount given is negative.
            container.Resolve<DublonSignals>().GiveDublons(UI.MoneyType.Donat, 15 - player.Dublon);
            Taps.Tap(slot.GetComponent<UISimpleButton>());
            Taps.Tap(view.DriveRecipeSlots[0].BuyButton);
            // Between the two taps, 10 dublons are taken: 15 - 10 = 5.
            Assert.Equal(5, player.Dublon);

            Taps.Tap(view.DriveRecipeSlots[0].BuyButton);
            // The second buy finds 5, which is short of 10, and the balance stays at 5.
            Assert.Equal(5, player.Dublon);
        }

        /// <summary>
        /// Private instance fields, which is how every part of the panel is reached here.
        /// </summary>
        private const System.Reflection.BindingFlags Flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

        /// <summary>
        /// GetField searches the object's runtime type; a wrong name gives null, and the call then
        /// throws.
        /// </summary>
        private static object Field(object view, string name) => view.GetType().GetField(name, Flags).GetValue(view);

        private static GameObject Part(object view, string name) => (GameObject)Field(view, name);

        /// <summary>
        /// Each input is a new GameObject carrying a result slot, with no parent.
        /// </summary>
        private static UIUpgradableResultSlot Slot() => new GameObject("Input").AddComponent<UIUpgradableResultSlot>();
    }
}
