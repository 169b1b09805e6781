/*
 * Checks UIHudDamagePanel. A Damage signal sets the overlay's CanvasGroup alpha to 1, and 200
 * frames fade it back to 0. After HudDamageManager.Detach, a DamageWithPosition signal leaves it
 * at 0. The view must also sit under the HUD panel, and the manager's Uid must be "huddamage".
 */
using Start;
using Survival.Signals;
using Survival.Windows.Panels;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hud
{
    public class HudDamageTests
    {
        [Fact]
        public void ADamageFlashesTheHudOverlayWhichThenFadesBack()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var view = container.Resolve<UIHudDamagePanel>();
            // The overlay rests transparent, as its prefab holds it.
            var group = view.GetComponentInChildren<CanvasGroup>(true);
            group.alpha = 0f;
            var hud = container.Resolve<HudDamageManager>();
            // One frame runs before the signal.
            EngineLoop.Frame();

            container.Resolve<Damage>().Invoke(true, "shark", 10);

            Assert.Same(container.Resolve<Survival.Views.HudPanelView>().transform, view.transform.parent);
            Assert.Equal("huddamage", hud.Uid);
            Assert.Equal(1f, group.alpha);
            for (var i = 0; i < 200; i++)
                EngineLoop.Frame();
            Assert.Equal(0f, group.alpha);

            // Once detached, the manager must ignore further damage signals.
            hud.Detach();
            container.Resolve<DamageWithPosition>().Invoke("shark", 10, Vector3.zero);
            Assert.Equal(0f, group.alpha);
        }
    }
}
