using System.Reflection;
using Survival.Signals;
using Survival.Widgets.UI;
using Survival.Windows.Panels;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Hud
{
    public class HudDamageTests
    {
        [Fact]
        public void ADamageFlashesTheHudOverlayWhichThenFadesBack()
        {
            var overlay = new GameObject("overlay");
            var group = overlay.AddComponent<CanvasGroup>();
            group.alpha = 0f;
            var decaying = overlay.AddComponent<UIAlphaDecaying>();
            var view = new GameObject("damage").AddComponent<UIHudDamagePanel>();
            typeof(UIHudDamagePanel).GetField("_overlay", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(view, decaying);
            var container = new DiContainer();
            container.Bind<UIHudDamagePanel>().FromInstance(view).AsSingle();
            container.Bind<Damage>().AsSingle();
            container.Bind<DamageWithPosition>().AsSingle();
            container.Bind<HudDamageManager>().AsSingle();
            var hud = container.Resolve<HudDamageManager>();
            var parent = new GameObject("hud").transform;

            hud.Attach(parent);
            hud.Listen();
            container.Resolve<Damage>().Invoke(true, "shark", 10);

            Assert.Same(parent, view.transform.parent);
            Assert.Equal("huddamage", hud.Uid);
            Assert.Equal(1f, group.alpha);
            for (var i = 0; i < 200; i++)
                EngineLoop.Frame();
            Assert.Equal(0f, group.alpha);

            hud.Detach();
            container.Resolve<DamageWithPosition>().Invoke("shark", 10, Vector3.zero);
            Assert.Equal(0f, group.alpha);
        }
    }
}
