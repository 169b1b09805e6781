using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DefaultNamespace.ModernDesertTutorial;
using DefaultNamespace.ModernQuestsSystem;
using Game.Tests.Inventory;
using Survival.Components;
using Survival.Signals;
using InteractableInterface;
using InteractableInterface.FlyingFinger;
using InteractableInterface.StandartView;
using InteractableTutorial;
using Quests;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests.Quests
{
    public class TutorialStepsTests
    {
        [Fact]
        public void TheWaterCatcherStepTurnsTheViewToTheStationInTheScene()
        {
            var scene = AddItemsTests.World();
            var station = new GameObject("catcher").AddComponent<UIStationComponent>();
            typeof(UIStationComponent).GetField("_station", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(station, "water_catcher");

            scene.Resolve<List<ITutorialExe>>().OfType<TutorialWaterCatcherLookAtExe>().Single().StartQuest();

            Assert.Equal("water_catcher", scene.Resolve<PlayerLookAt>().TargetId);
        }

        // The interface's tree, which would listen each component to the interactable manager, and the
        // tutorial's registration have no line in the game: the test does both. A tap the tutorial's filter
        // lets through is selected and the step on it hears it: it goes to the next step (the finger points at
        // its target); the last one's tap ends the tutorial, so a further tap on it is not heard.
        [Fact]
        public void TappingAnInteractableSelectsItAndTheTutorialStepHearsIt()
        {
            EngineLoop.Reset();
            var host = new global::Start.Host();
            host.Load("GameScene");
            var scene = host.Context.Container;
            var manager = scene.Resolve<InteractableManager>();
            var hud = new GameObject("Hud", typeof(RectTransform)).transform;
            InteractableComponent Target(string uid)
            {
                var component = new GameObject(uid, typeof(RectTransform)).AddComponent<InteractableComponent>();
                component.SetComponentUid(uid);
                component.Path = "Hud/" + uid;
                component.transform.SetParent(hud);
                component.Listen(manager.Press);
                return component;
            }
            void Tap(IPointerClickHandler target) => target.OnPointerClick(new PointerEventData(null));
            var (craft, build) = (Target("craft"), Target("build"));
            var selected = new List<string>();
            var pointed = new List<string>();
            manager.SelectComponent.Update += x => selected.Add(x.ComponentUid);
            scene.Resolve<FlyingFingerSignal>().Listen((uid, show) => pointed.Add(uid));
            SelectSteps Step(string uid) => new SelectSteps { MainSteps = new List<Select> { new Select { ComponentUid = uid, Path = "Hud/" + uid } } };
            scene.Resolve<InteractableTutorialStepManager>().SetSelectSteps("tour", new List<SelectSteps> { Step("craft"), Step("build") });
            var heard = pointed.Count;

            Tap(build);
            Assert.Empty(selected);
            Assert.Equal(heard, pointed.Count);

            Tap(craft);
            Assert.Equal(new[] { "craft" }, selected);
            Assert.True(pointed.Count > heard);
            Assert.Equal("build", pointed.Last());
            Tap(build);
            pointed.Clear();
            Tap(build);
            Assert.Empty(pointed);
        }
    }
}
