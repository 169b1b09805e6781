/*
 * Checks that each start of the loading screen shows the next visible hint, in Order, skipping
 * hidden hints and wrapping round. The hint list is overwritten with three entries after the first
 * scene loads. Show then builds a fresh hint view each time, injects it from the same container
 * and reads back the text it displays.
 */
using System.Reflection;
using Start;
using Survival.Hints;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Start
{
    public class HintTests
    {
        [Fact]
        public void TheLoadingScreenShowsTheNextVisibleHintAtEachStart()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load(Host.FirstScene);
            var container = host.Context.Container;
            JsonUtility.FromJsonOverwrite("{\"_hints\":[{\"Uid\":\"Hint.Fire\",\"Order\":2,\"Visible\":true}," +
                "{\"Uid\":\"Hint.Hidden\",\"Order\":1,\"Visible\":false},{\"Uid\":\"Hint.Water\",\"Order\":1,\"Visible\":true}]}",
                container.Resolve<Hints>());

            // Water (Order 1) and Fire (Order 2) are the visible hints and Hidden is skipped, so
            // three starts give Water, Fire, then Water again after wrapping.
            Assert.Equal(new[] { "Hint.Water", "Hint.Fire", "Hint.Water" }, new[] { Show(container), Show(container), Show(container) });
        }

        // A start of the loading screen: its hint view wakes and shows its hint the next frame.
        private static string Show(Zenject.DiContainer container)
        {
            var go = new GameObject("Hint");
            // The object starts inactive, so the view wakes only at SetActive(true), after
            // Placeholders.Fill and Inject have supplied its fields and dependencies.
            go.SetActive(false);
            var view = go.AddComponent<HintView>();
            Placeholders.Fill(view);
            container.Inject(view);
            go.SetActive(true);
            EngineLoop.Frame();
            // The shown text sits in the private _hint field, so it is read by reflection.
            var text = (Text)typeof(HintView).GetField("_hint", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            // The view is destroyed, so the next start's view is the only one in the scene.
            Object.Destroy(go);
            return text.text;
        }
    }
}
