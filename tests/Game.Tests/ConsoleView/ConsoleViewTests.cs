using System.Collections.Generic;
using System.Reflection;
using Acme.Localization;
using Acme.Localization.Controllers;
using Acme.Localization.Enums;
using Survival.Components;
using Survival.Signals;
using Survival.Views;
using Survival.Windows;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zenject;

namespace Game.Tests.ConsoleView
{
    public class ConsoleViewTests
    {
        private static object Get(object target, string field) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

        private static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

        // A console view with its message slots, as its prefab holds them.
        private static (UIConsoleView, List<UIConsoleElementComponent>) View(int slots)
        {
            EngineLoop.Reset();
            var host = new GameObject("Console");
            host.SetActive(false);
            var view = host.AddComponent<UIConsoleView>();
            var elements = new List<UIConsoleElementComponent>();
            var points = new Transform[slots];
            for (var i = 0; i < slots; i++)
            {
                var element = new GameObject("Element" + i).AddComponent<UIConsoleElementComponent>();
                Placeholders.Fill(element);
                element.gameObject.SetActive(false);
                elements.Add(element);
                points[i] = new GameObject("Point" + i).transform;
            }
            Set(view, "_elements", elements);
            Set(view, "_points", points);
            Set(view, "_startPoint", new GameObject("Start").transform);
            host.SetActive(true);
            EngineLoop.Frame();
            return (view, elements);
        }

        [Fact]
        public void AnAddedItemsMessageShowsItsNameAndCountOnTheNextStep()
        {
            var (view, elements) = View(1);
            var items = ScriptableObject.CreateInstance<Items>();
            JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"wood\",\"Icon\":\"woodicon\"}]}", items);
            var texts = ScriptableObject.CreateInstance<PlainLocalizationData>();
            texts.Tables.Add(new PlainLocalizationData.Table { Language = Language.En, Entries =
            {
                new PlainLocalizationData.Entry { Key = "wood", Value = "Wood" },
                new PlainLocalizationData.Entry { Key = "factory", Value = "00ff00" }
            } });
            var container = new DiContainer();
            container.Bind<PlainLocalizationData>().FromInstance(texts).AsSingle();
            container.BindInterfacesAndSelfTo<LocalizationManager>().AsSingle();
            container.Bind<Items>().FromInstance(items).AsSingle();
            container.Bind<UIConsoleView>().FromInstance(view).AsSingle();
            container.Bind<AddItemMessage>().AsSingle();
            container.Bind<ConsoleManager>().AsSingle();
            var console = container.Resolve<ConsoleManager>();
            console.Listen();

            container.Resolve<AddItemMessage>().Fire("wood", 3);
            EngineLoop.Frame();
            Assert.False(elements[0].gameObject.activeSelf);

            console.Step();
            EngineLoop.Frame();

            Assert.True(elements[0].gameObject.activeSelf);
            Assert.Equal("<color=#00ff00>Wood: <color=#FF0000>3", ((Text)Get(elements[0], "_label")).text);
            Assert.Equal("woodicon", ((Image)Get(elements[0], "_icon")).sprite.name);
        }

        [Fact]
        public void MessagesFillFreeSlotsAndWaitWhileAllAreBusy()
        {
            var (view, elements) = View(2);

            view.Show("wood", "Wood", 3, "bg");
            view.Show("stone", "Stone", 1, "bg");
            view.Show("rope", "Rope", 0, "bg");
            EngineLoop.Frame();

            Assert.True(elements[0].gameObject.activeSelf);
            Assert.True(elements[1].gameObject.activeSelf);

            elements[0].gameObject.SetActive(false);
            EngineLoop.Frame();
            EngineLoop.Frame();

            Assert.True(elements[0].gameObject.activeSelf);
            Object.Destroy(view.gameObject);
        }
    }
}
