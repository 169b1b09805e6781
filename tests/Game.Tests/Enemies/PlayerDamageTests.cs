using Game.Tests.Inventory;
using Survival.Controllers;
using Survival.Models;
using Survival.Signals;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Enemies
{
    public class PlayerDamageTests
    {
        // An enemy's bite takes its damage off the player's health as it is; a passive hit takes a base 20
        // less the armour band's percent (20 less 35% is 13).
        [Fact]
        public void AnEnemysHitLowersThePlayersHealthAndAPassiveHitTheArmoursShare()
        {
            var scene = AddItemsTests.World();
            JsonUtility.FromJsonOverwrite("{\"Values\":[{\"MinArmor\":0,\"MaxArmor\":100,\"Reduction\":35}]}", scene.Resolve<ArmorDatabase>());
            var health = scene.Resolve<PlayerStatus>().Health;
            health.SetValue(100);

            scene.Resolve<MovementController>().ReduceHealthFromAttack(10);
            Assert.Equal(90, health.Value);

            scene.Resolve<Damage>().Invoke(false, "fall", 5);
            Assert.Equal(77, health.Value);
        }
    }
}
