/*
 * Drives the host from its first scene into the game scene and builds two hint components under a
 * HUD object. It then checks that pointing at the uid "craft" moves the flying finger view under
 * that HUD, at the first hint's position, and shows its first child. Firing the finger signal with
 * false hides that child again.
 */
using InteractableInterface;
using InteractableInterface.FlyingFinger;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Quests
{
    public class FlyingFingerTests
    {
        [Fact]
        public void TheTutorialPointsTheFlyingFingerAtItsTargetAndTakesItAway()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load(Host.FirstScene);
            host.Run(1);
            host.Load("GameScene");
            var hud = new GameObject("Hud").transform;
            // Both hints share the uid "craft", with indexes 0 and 1. Hint 0 sits at (0, 5, 0) and
            // hint 1 at (10, 5, 0), so the expected (0, 5, 0) shows the finger goes to index 0.
            for (var i = 0; i < 2; i++)
            {
                var hint = new GameObject("Hint" + i).AddComponent<FlyingFingerComponent>();
                hint.Set("craft", i);
                hint.transform.SetParent(hud);
                hint.transform.localPosition = new Vector3(i * 10, 5, 0);
            }
            var finger = host.Context.Container.Resolve<FlyingFingerView>();

            host.Context.Container.Resolve<InteractableManager>().PointAtComponent("craft");

            Assert.Equal(hud, finger.transform.parent);
            Assert.Equal(new Vector3(0, 5, 0), finger.transform.localPosition);
            Assert.True(finger.transform.GetChild(0).gameObject.activeSelf);
            host.Context.Container.Resolve<FlyingFingerSignal>().Invoke("craft", false);
            Assert.False(finger.transform.GetChild(0).gameObject.activeSelf);
        }
    }
}
