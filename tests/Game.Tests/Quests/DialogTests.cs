using System.Collections.Generic;
using System.Reflection;
using Acme.Gui.Controllers;
using DefaultNamespace.Places.NewPlaces.Data;
using Dialogs.Views;
using DefaultNamespace.ModernDialogs;
using DefaultNamespace.ModernDialogs.Data;
using DefaultNamespace.ModernDialogs.Interface.Window;
using Start;
using Statistics.Signals;
using Stories.Managers;
using Stories.Views;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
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

        private static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        // A statistic opens its dialog: continue shows the second line, and the last line's close ends it.
        [Fact]
        public void ADialogsContinueShowsItsNextLineAndItsLastLineClosesIt()
        {
            EngineLoop.Reset();
            PlayerPrefs.SetInt("Tutorial", 1); // a player past the tutorial
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            // The dialogs' asset holds one dialog of two lines (the game ships none yet).
            JsonUtility.FromJsonOverwrite("{\"_characters\":[{\"Uid\":\"captain\",\"Portrait\":\"captain\"}],\"_dialogs\":[{\"Event\":\"first_raft\","
                + "\"Unique\":1,\"Phrases\":[{\"CharacterUid\":\"captain\",\"Text\":\"hello\",\"IsLeft\":true},"
                + "{\"CharacterUid\":\"captain\",\"Text\":\"bye\",\"IsLeft\":true}]}]}", scene.Resolve<global::Dialogs.Dialogs>());
            var panel = Field<DialogPanel>(scene.Resolve<DialogWindowView>(), "_leftPanel");
            var text = Field<Text>(panel, "_text");

            scene.Resolve<StatisticsHappened>().Invoke("first_raft", 1);
            Assert.True(panel.gameObject.activeInHierarchy);
            Assert.Equal("hello", text.text);

            Field<UISimpleButton>(panel, "_continue").OnPointerClick(null);
            Assert.Equal("bye", text.text);
            Assert.True(Field<UISimpleButton>(panel, "_close").gameObject.activeSelf);

            Field<UISimpleButton>(panel, "_close").OnPointerClick(null);
            for (var i = 0; i < 30; i++)
                EngineLoop.Frame();
            Assert.False(panel.gameObject.activeSelf);
        }

        // A story location's start condition starts its story, told a moment on: next shows its next step,
        // and the last step's continue closes it.
        [Fact]
        public void AStoryStartedIsToldAndItsLastContinueClosesIt()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            // A story location with its start condition, and its story of two steps (the game ships neither yet).
            JsonUtility.FromJsonOverwrite("{\"_story\":[{\"Uid\":\"wreck\",\"StartCondition\":\"find_wreck\"}]}", scene.Resolve<NewLocationData>());
            JsonUtility.FromJsonOverwrite("{\"_stories\":[{\"_uid\":\"wreck\",\"_steps\":[{\"_uid\":\"wreck_1\"},{\"_uid\":\"wreck_2\"}]}]}",
                scene.Resolve<global::Stories.ScriptableObjects.Stories>());
            var windows = scene.Resolve<WindowsController>();
            var view = Field<StorieWindowView>(scene.Resolve<StorieWindowManager>(), "_view");
            var text = Field<Text>(view, "_text");

            scene.Resolve<StatisticsHappened>().Invoke("find_wreck", 1);
            for (var i = 0; i < 60; i++)
                EngineLoop.Frame();
            Assert.True(windows.HasOpen<StorieWindowManager>());
            Assert.Equal("wreck_1", text.text);

            Field<UISimpleButton>(view, "_next").OnPointerUp(null);
            Assert.Equal("wreck_2", text.text);

            Field<UISimpleButton>(view, "_continue").OnPointerUp(null);
            Assert.False(windows.HasOpen<StorieWindowManager>());
        }

        // Eating from the HUD counts "Consume", which starts the dialog: its first phrase shows Next, the
        // second (its last) shows Close, and Close takes the window off, reaching no other window.
        [Fact]
        public void ATwoPhraseDialogStartedByACountedStatisticShowsItsPhrasesInTurn()
        {
            var container = Hud.HudControlsTests.SceneWithActionButtons();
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
                Taps.Tap(container.Resolve<Survival.Views.UIView.UIHudControlsPanel>().ButtonsArray[0]);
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
