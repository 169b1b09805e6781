using System.Reflection;
using Acme.Localization;
using Acme.Localization.Controllers;
using InteractableDescription.NewDescriptions;
using InteractableDescription.NewDescriptions.Handlers;
using Start;
using Survival.Scales.DataBase;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenject;

namespace Game.Tests.Inventory
{
    public class ItemDescriptionTests
    {
        static string Label(ItemDescriptionWindow window, string name) =>
            ((Text)typeof(ItemDescriptionWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window)).text;

        [Fact]
        public void AClickedItemShowsItsDescriptionAndAClickOnAnObjectWithoutOneShowsNothing()
        {
            EngineLoop.Reset();
            // The effects data sits in SurvivalSettingsInstaller, still out of the build.
            var effects = ScriptableObject.CreateInstance<EffectsData>();
            JsonUtility.FromJsonOverwrite("{\"_effects\":[]}", effects);
            ProjectContext.Instance.Container.Bind<EffectsData>().FromInstance(effects);
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            container.Resolve<PlainLocalizationData>().Tables.Add(new PlainLocalizationData.Table
            {
                Language = container.Resolve<LocalizationManager>().Language,
                Entries = { new PlainLocalizationData.Entry { Key = "wood", Value = "Dry wood, burns well" } }
            });
            var window = container.Resolve<ItemDescriptionWindow>();
            var rock = new GameObject("rock").AddComponent<DescriptionsClicker>();
            container.Inject(rock);

            rock.OnPointerClick(null);
            Assert.False(window.IsShown);

            var wood = new GameObject("wood(Clone)").AddComponent<DescriptionsClicker>();
            container.Inject(wood);
            wood.OnPointerClick(null);

            Assert.True(window.IsShown);
            Assert.Equal("Dry wood, burns well", Label(window, "_infoLabel"));
        }
    }
}
