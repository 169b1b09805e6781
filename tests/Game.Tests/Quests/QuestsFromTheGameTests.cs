using System.Linq;
using System.Reflection;
using DefaultNamespace.MainScreen;
using DefaultNamespace.ModernDialogs.Interface.Window;
using DefaultNamespace.ModernQuestsDesertInterface.EndQuest;
using DefaultNamespace.ModernQuestsSystem;
using DefaultNamespace.ModernQuestsSystem.Data;
using Game.Tests.Hud;
using NewBuild.GameDesignerData;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Islands.View;
using Survival.Models;
using Survival.Signals;
using Survival.Views.Panels;
using Survival.Views.UIView;
using Survival.Widgets;
using Survival.Widgets.Craft;
using Survival.Widgets.UI.Button;
using Start;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Zenject;

namespace Game.Tests.Quests
{
    public class QuestsFromTheGameTests
    {
        /// <summary>A new player's game: the main screen's Play tapped (the bag holds the shipped starting things).</summary>
        internal static DiContainer NewGame()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            return Play(null).Context.Container;
        }

        /// <summary>The start on that data folder (none: in memory), to the world: the main screen's Play tapped.</summary>
        internal static Host Play(string data)
        {
            var host = new Host(data);
            host.Load(Host.FirstScene);
            host.Run(1);
            Taps.Tap(HpAlertTests.Field<UISimpleButton>(ProjectContext.Instance.Container.Resolve<MainScreenWindow>(), "_playButton"));
            host.Run(1);
            return host;
        }

        // A craft counts what the shipped dialog and the axe quest wait on: the HUD's crafting button, the axe's recipe and
        // its craft button tapped (the starting wood and stone) open the dialog and end the quest, whose hint stays a while;
        // its prize button tapped gives the quest's wood, and its experience fills half the HUD's bar.
        [Fact]
        public void ACraftFromTheCraftWindowOpensTheShippedDialogAndEndsTheAxeQuestWhosePrizeTheHintGives()
        {
            var scene = NewGame();
            var bag = scene.Resolve<PlayerBackpacksManager>().PlayerContainer;
            T Field<T>(object target, string name) => HpAlertTests.Field<T>(target, name);

            Taps.Tap(Field<UISimpleButton>(scene.Resolve<UIHudControlsPanel>(), "_craftingButton"));
            Taps.Tap(scene.Resolve<UIRecipesPanel>().GetComponentsInChildren<UIRecipeSlot>().Single(slot => Field<Text>(slot, "_name").text == "axe_name"));
            Taps.Tap(Field<UICraftButton>(scene.Resolve<UICraftInfoPanel>(), "_craftButton"));
            EngineLoop.Frame();

            Assert.Equal(1, bag.Count("axe"));
            Assert.True(scene.Resolve<ModernDialogWindowManager>().IsShown);
            Assert.Equal("dialog.first_axe_done", Field<Text>(scene.Resolve<ModernDialogWindowView>(), "_mainText").text);
            Assert.True(scene.Resolve<IModernQuestSaver>().Get("first_axe").IsCompleted);
            for (var i = 0; i < 30; i++)
                EngineLoop.Frame();
            var wood = bag.Count("wood");
            // The hint shown animates into view.
            Assert.True(Field<Animator>(scene.Resolve<EndQuestHintView>(), "_animator").GetBool("Visible"));
            Taps.Tap(Field<UISimpleButton>(scene.Resolve<EndQuestHintView>(), "_buttonGetReward"));
            Assert.Equal(wood + 5, bag.Count("wood"));
            Assert.Equal(0.5f, scene.Resolve<Survival.Views.Panels.UIHudStatusBar>().Experience);
        }

        // The shipped quests from the start: the meal quest ends as the player eats from the HUD, and the hint's button
        // takes its prize; its experience raises the player's level, which starts the bonfire quest waiting on the level's
        // start; the Build activity's hammer completes it and the hint's button puts its fish in the backpack.
        [Fact]
        public void AQuestWaitingOnTheLevelStartsAsTheLevelRisesAdvancesAndItsPrizeIsTakenFromTheHint()
        {
            PlayerPrefs.DeleteAll();
            var scene = HudControlsTests.SceneWithActionButtons();
            var quests = scene.Resolve<IModernQuestSaver>();
            var bag = scene.Resolve<PlayerBackpacksManager>();
            var hint = scene.Resolve<EndQuestHintView>();
            var take = (UISimpleButton)typeof(EndQuestHintView).GetField("_buttonGetReward", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hint);
            var hud = scene.Resolve<UIHudControlsPanel>();
            scene.Resolve<PlayerManager>().GetPlayerJson().CurrentExpirience = 50;
            scene.Resolve<PlayerStatus>().Hunger.SetValue(0);
            bag.GetBelt().Put("fish", 2);

            Taps.Tap(hud.ButtonsArray[0]);
            Assert.True(quests.Get("first_meal").IsCompleted);
            Assert.Equal(ModernQuestState.NOT_STARTED, quests.Get("first_bonfire").InstanceQuestData.ModernQuestState);
            Taps.Tap(take);
            Assert.Equal(5, bag.GetLargeBackpack().Count("wood"));
            Assert.Equal(2, scene.Resolve<PlayerManager>().Level);
            Assert.True(quests.Get("first_bonfire").IsActive);

            Camera.main.transform.position = new Vector3(10f, 20f, 10f);
            Camera.main.transform.eulerAngles = new Vector3(90f, 0f, 0f);
            new GameObject("Ground").AddComponent<BoxCollider>().size = new Vector3(100f, 0f, 100f);
            scene.Resolve<FindConstructionPlace>().Action(scene.Resolve<Construct.Model.Constructions>().Find("bonfire"), null, null);
            EngineLoop.Frame();
            Taps.Tap(hud.ButtonsArray[0]);
            Assert.True(quests.Get("first_bonfire").IsCompleted);
            Assert.True(hint.gameObject.activeSelf);
            Taps.Tap(take);
            Assert.Equal(4, bag.GetLargeBackpack().Count("fish"));
            DefaultNamespace.Data.NewCache.AllNewBuilds.Clear();
        }

        // A new game's tutorial quest starts at once, and with it the take-off step its quest names: the screen's shading
        // goes on the camera's rig and the interface's keyboard navigation is off until the player takes off, which
        // clears the shading.
        [Fact]
        public void TheTutorialsQuestStartsItsStepAsTheGameStarts()
        {
            var scene = HudControlsTests.SceneWithActionButtons();

            Assert.True(scene.Resolve<IModernQuestSaver>().Get("неизвестный").IsActive);
            var shading = Camera.main.transform.parent.GetComponent<Shading>();
            Assert.NotNull(shading);
            Assert.False(EventSystem.current.sendNavigationEvents);

            Map.WorldStartTests.TakeOff(scene);
            Assert.True(EventSystem.current.sendNavigationEvents);
            Assert.Equal(0f, shading.GetComponent<UnityEngine.UI.Image>().color.a);
        }
    }
}
