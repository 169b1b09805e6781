/*
 * Checks that entering the world border trigger raises exactly one HUD alert whose text starts
 * with "You are leaving the area". OnTriggerEnter is private, so it is called by reflection with a
 * BoxCollider added to the object tagged Player.
 */
using System.Linq;
using System.Reflection;
using DefaultNamespace;
using DefaultNamespace.WorldBorder;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hud
{
    public class AlertsTests
    {
        [Fact]
        public void ThePlayerAtTheWorldBorderIsWarnedOnTheHudsAlertLine()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            // The game opens on the HUD, which attaches the alerts and listens to them.
            var alerts = container.Resolve<AlertsManager>();
            var border = new GameObject("border").AddComponent<WorldBorderAlertTrigger>();
            container.Inject(border);
            var enter = typeof(WorldBorderAlertTrigger).GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.NonPublic);
            var body = GameObject.FindWithTag("Player").AddComponent<BoxCollider>();

            // No alert is active before the trigger fires.
            Assert.False(alerts.IsActive());
            enter.Invoke(border, new object[] { body });

            // Counts every active UIAlert in the scene; exactly one must be showing.
            var shown = Object.FindObjectsOfType<UIAlert>().Where(x => x.gameObject.activeSelf).ToList();
            Assert.Single(shown);
            Assert.StartsWith("You are leaving the area", shown[0].Text);
        }
    }
}
