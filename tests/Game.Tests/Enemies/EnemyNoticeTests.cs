/*
 * Checks the HUD's enemy notification panel. Enemies are announced through EnemyCreate, and a
 * PlayerLookAt signal makes the panel pick the nearest one and show its name, facing state and
 * direction. After EnemyDestroy, the next look falls back to the enemy that remains.
 */
using EnemyNotificationSystem.Enum;
using EnemyNotificationSystem.Static;
using Start;
using Survival.Ai.Enemy.Models;
using Survival.Ai.EnemyShark;
using Survival.Signals;
using UnityEngine;
using Xunit;

namespace Game.Tests.Enemies
{
    public class EnemyNoticeTests
    {
        [Fact]
        public void AsThePlayerLooksRoundTheHudTellsOfTheNearestEnemyUntilItGoes()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var panel = container.Resolve<UIStaticENSPanel>();
            // far is 90 units from the origin. near, at (3, 0, 4), is 5 units away, so near is
            // picked first.
            var far = Enemy("far", new Vector3(0f, 0f, 90f));
            var near = Enemy("near", new Vector3(3f, 0f, 4f));
            container.Resolve<EnemyCreate>().Fire(far);
            container.Resolve<EnemyCreate>().Fire(near);

            container.Resolve<PlayerLookAt>().Invoke(Vector3.zero, 0f);

            Assert.Equal("near", panel.GetComponentInChildren<UnityEngine.UI.Text>(true).text);
            // Direction runs from the enemy's position to the panel's.
            Assert.Equal(FacingState.behind, panel.State);
            Assert.Equal(panel.transform.position - near.GetObject.transform.position, panel.Direction);
            // With near gone, the next look must show far.
            container.Resolve<EnemyDestroy>().Fire(near, false);
            container.Resolve<PlayerLookAt>().Invoke(Vector3.zero, 0f);
            Assert.Equal("far", panel.GetComponentInChildren<UnityEngine.UI.Text>(true).text);
        }

        private static SharkManager Enemy(string name, Vector3 position)
        {
            var enemy = new GameObject(name);
            enemy.transform.position = position;
            var manager = enemy.AddComponent<SharkManager>();
            // NameKey and Uid both take the name, and the panel's text is expected to show that
            // name.
            manager.Initialiaze(enemy, new EnemyModel { NameKey = name, Uid = name });
            return manager;
        }
    }
}
