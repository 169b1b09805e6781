using System.Collections.Generic;
using System.Reflection;
using Survival.Components;
using Survival.Views;
using UnityEngine;
using Xunit;

namespace Game.Tests.ConsoleView
{
    public class ConsoleViewTests
    {
        private static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

        [Fact]
        public void MessagesFillFreeSlotsAndWaitWhileAllAreBusy()
        {
            var host = new GameObject("Console");
            host.SetActive(false);
            var view = host.AddComponent<UIConsoleView>();
            var elements = new List<UIConsoleElementComponent>();
            var points = new Transform[2];
            for (var i = 0; i < 2; i++)
            {
                var element = new GameObject("Element" + i).AddComponent<UIConsoleElementComponent>();
                element.gameObject.SetActive(false);
                elements.Add(element);
                points[i] = new GameObject("Point" + i).transform;
            }
            Set(view, "_elements", elements);
            Set(view, "_points", points);
            Set(view, "_startPoint", new GameObject("Start").transform);
            host.SetActive(true);
            EngineLoop.Frame();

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
            Object.Destroy(host);
        }
    }
}
