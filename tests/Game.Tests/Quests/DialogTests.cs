using System.Collections.Generic;
using System.Reflection;
using Acme.Gui.Controllers;
using Dialogs.Views;
using DefaultNamespace.ModernDialogs.Data;
using DefaultNamespace.ModernDialogs.Interface.Window;
using Start;
using Statistics.Signals;
using Stories.Managers;
using Stories.Views;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Quests
{
    public class DialogTests
    {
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

        // The world after the take-off: the story of the wreck waits on what the first village's area counts as the player
        // comes into it. Standing still, no story opens; the move stick walks him to the village, and as he reaches it the
        // story opens; its last step's continue closes it.
        [Fact]
        public void TheWrecksStoryOpensAsThePlayerWalksIntoTheFirstVillage()
        {
            var scene = QuestsFromTheGameTests.NewGame();
            Map.WorldStartTests.TakeOff(scene);
            var windows = scene.Resolve<WindowsController>();
            var view = Field<StorieWindowView>(scene.Resolve<StorieWindowManager>(), "_view");
            var player = scene.Resolve<Survival.Views.Movement>().transform;
            for (var i = 0; i < 60; i++)
                EngineLoop.Frame();
            Assert.False(windows.HasOpen<StorieWindowManager>());

            var stick = Hud.HpAlertTests.Field<GameObject>(scene.Resolve<Survival.Views.UIView.UIHudControlsPanel>(), "_joystickMove");
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 100f) }, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current) { position = new Vector2(100f, 200f) }, ExecuteEvents.dragHandler);
            for (var i = 0; i < 300 && !windows.HasOpen<StorieWindowManager>(); i++)
                EngineLoop.Frame();
            ExecuteEvents.Execute(stick, new PointerEventData(EventSystem.current), ExecuteEvents.pointerUpHandler);

            Assert.True(windows.HasOpen<StorieWindowManager>());
            // He is at the first village's near edge (its area runs from z 5 to 25).
            Assert.InRange(player.position.z, 4.5f, 5.5f);
            Assert.Equal("wreck_1", Field<Text>(view, "_text").text);
            Assert.Equal("wreck_1", Field<Image>(view, "_icon").sprite?.name); // the step's icon (stories/wreck_1)
            Taps.Tap(Field<UISimpleButton>(view, "_continue"));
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

                Taps.Tap(next);
                EngineLoop.Frame();
                Assert.Equal(("more", false, true), (text.text, next.gameObject.activeSelf, close.gameObject.activeSelf));
                Assert.True(window.IsShown);

                Taps.Tap(close);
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
