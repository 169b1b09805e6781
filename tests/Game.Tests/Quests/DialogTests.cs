using System.Collections.Generic;
using System.Reflection;
using DefaultNamespace.ModernDialogs;
using DefaultNamespace.ModernDialogs.Data;
using DefaultNamespace.ModernDialogs.Interface.Window;
using Start;
using Statistics.Signals;
using UnityEngine;
using Survival.Widgets.UI.Button;
using Xunit;

namespace Game.Tests.Quests
{
    public class DialogTests
    {
        [Fact]
        public void AStatisticOpensItsDialogUnlessDialogsAreOff()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var happened = container.Resolve<StatisticsHappened>();
            // The dialogs' asset holds one dialog.
            var data = container.Resolve<ModernDialogData>();
            var dialogs = (List<ModernDialogValue>)typeof(ModernDialogData).GetField("_data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(data);
            dialogs.Add(new ModernDialogValue { StartKey = "kill_shark", Phrases = new List<ModernDialogPhrase> { new ModernDialogPhrase { Character = "captain", Text = "well_done" } } });
            var window = container.Resolve<ModernDialogWindowManager>();

            container.Resolve<ModernDialogListener>().DisableDialogs(true);
            happened.Invoke("kill_shark", 1);
            Assert.False(window.IsShown);

            container.Resolve<ModernDialogListener>().DisableDialogs(false);
            happened.Invoke("kill_bird", 1);
            happened.Invoke("kill_shark", 1);
            Assert.True(window.IsShown);
        }

        // Eating from the HUD counts "Consume", which starts the dialog: its first phrase shows Next, the
        // second (its last) shows Close, and Close takes the window off, reaching no other window.
        [Fact]
        public void ATwoPhraseDialogStartedByACountedStatisticShowsItsPhrasesInTurn()
        {
            var container = Hud.HudControlsTests.SceneWithActionButtons();
            const string things = "{\"_list\":[{\"_uid\":\"fish\",\"StackSize\":10,\"Use\":\"Consumable\",\"OnConsume\":{\"Hunger\":20}}]}";
            JsonUtility.FromJsonOverwrite(things, Inventory.InventoryTests.Database());
            JsonUtility.FromJsonOverwrite(things, container.Resolve<Things.Models.Items>());
            var dialogs = (List<ModernDialogValue>)typeof(ModernDialogData).GetField("_data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(container.Resolve<ModernDialogData>());
            dialogs.Add(new ModernDialogValue { StartKey = "Consume", Phrases = new List<ModernDialogPhrase>
                { new ModernDialogPhrase { Character = "captain", Text = "tasty" }, new ModernDialogPhrase { Character = "captain", Text = "more" } } });
            var view = container.Resolve<ModernDialogWindowView>();
            T Field<T>(string name) => (T)typeof(ModernDialogWindowView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            var (text, next, close) = (Field<UnityEngine.UI.Text>("_mainText"), Field<UISimpleButton>("_nextButton"), Field<UISimpleButton>("_closeButton"));
            var window = container.Resolve<ModernDialogWindowManager>();
            // A window beneath listens to back: the dialog's buttons don't reach it.
            var backs = 0;
            container.Resolve<global::Acme.Gui.Signals.OnBack>().AddListener(() => backs++);
            try
            {
                container.Resolve<Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>().GetBelt().Put("fish", 1);
                container.Resolve<Survival.Views.UIView.UIHudControlsPanel>().ButtonsArray[0].Press();
                Assert.Equal(("tasty", true, false), (text.text, next.gameObject.activeSelf, close.gameObject.activeSelf));

                next.OnClick();
                EngineLoop.Frame();
                Assert.Equal(("more", false, true), (text.text, next.gameObject.activeSelf, close.gameObject.activeSelf));
                Assert.True(window.IsShown);

                close.OnClick();
                EngineLoop.Frame();
                Assert.False(window.IsShown);
                Assert.Equal(0, backs);
            }
            finally
            {
                dialogs.Clear();
            }
        }
    }
}
