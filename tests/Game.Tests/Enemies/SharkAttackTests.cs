/*
 * Checks SharkAttack's bite rhythm. MeleeAttack starts repeated bites, each firing a Damage signal
 * with the damage parsed from its first argument, and Stop ends them. The world comes from
 * AddItemsTests.World, and the private _timeForAttack is raised to 30 by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using Game.Tests.Inventory;
using Survival.Ai.EnemyShark;
using Survival.Signals;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Enemies
{
    public class SharkAttackTests
    {
        [Fact]
        public void ASharkAttackingThePlayerBitesForItsDamageOncePerIntervalUntilItStops()
        {
            var container = AddItemsTests.World();
            var bites = new List<int>();
            container.Resolve<Damage>().Listen((active, kind, damage) => bites.Add(damage));
            var shark = new GameObject("Shark");
            shark.AddComponent<AudioSource>();
            var attack = container.InstantiateComponent<SharkAttack>(shark);
            // The raft breaks only after half a minute of attack.
            typeof(SharkAttack).GetField("_timeForAttack", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(attack, 30f);

            // Each bite is expected to carry 15 damage, parsed from the string "15".
            attack.MeleeAttack("15", "1");
            // Runs about 2.5 seconds of frames, then 2 more seconds after Stop. Exactly three
            // bites are expected in total, so none may land after Stop.
            for (var i = 0; i < 2.5f / Time.Step; i++)
                EngineLoop.Frame();
            attack.Stop();
            for (var i = 0; i < 2f / Time.Step; i++)
                EngineLoop.Frame();

            Assert.Equal(new[] { 15, 15, 15 }, bites.ToArray());
        }
    }
}
