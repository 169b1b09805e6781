/*
 * Builds an inactive geyser with a child jet, sets its private timing fields by reflection, then
 * activates it and runs frames. The jet must be off after the first frame, and the component must
 * be gone once its lifetime has passed. The host must end at its starting height and within the
 * uprise distance of where it started.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests.World
{
    public class GeyserTests
    {
        /// <summary>
        /// Writes a private instance field by name; a wrong name leaves GetField null and the call
        /// throws.
        /// </summary>
        private static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

        [Fact]
        public void AGeyserDriftsOverTheGroundAndEndsWhenItsLifetimeRunsOut()
        {
            EngineLoop.Reset();
            var host = new GameObject("Geyser");
            // Unity doesn't run a component's startup on an inactive object, so the reflected
            // values are in place before the geyser first sees them.
            host.SetActive(false);
            host.transform.position = new Vector3(5f, 1f, 5f);
            var jet = new GameObject("Jet");
            jet.transform.SetParent(host.transform);
            var geyser = host.AddComponent<Geyser>();
            Set(geyser, "_lifeTime", 0.5f);
            Set(geyser, "_distanceUprise", 2f);
            Set(geyser, "_animationTime", 1f);
            host.SetActive(true);

            EngineLoop.Frame();
            Assert.False(jet.activeSelf);
            Assert.True(geyser != null);

            for (var i = 0; i < 30; i++)
                EngineLoop.Frame();

            // Unity's overloaded equality reports a destroyed component as null, so this shows the
            // geyser removed itself within the 31 frames run.
            Assert.True(geyser == null);
            var position = host.transform.position;
            Assert.Equal(1f, position.y);
            Assert.InRange(Vector3.Distance(new Vector3(5f, 1f, 5f), position), 0f, 2f);
            Object.Destroy(host);
        }
    }
}
