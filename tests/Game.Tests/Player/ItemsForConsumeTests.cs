/*
 * Loads the game scene, replaces its item list with three items, lowers energy by 30 and asks
 * ItemsForConsume which item suits it. The expected answer is the berry: its 20 covers part of the
 * 30-point drop without going past it, where the steak's 50 would overshoot and the flask only
 * changes Thirst.
 */
using Start;
using Survival.Scales;
using Survival.Scales.DataBase;
using Survival.Scales.Helpers;
using Survival.Scales.Interfaces;
using Things.Models;
using UnityEngine;
using Xunit;

namespace Game.Tests.Player
{
    public class ItemsForConsumeTests
    {
        [Fact]
        public void TheFoodOfferedForAHungerIsOneThatFillsItWithoutOvershooting()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            const string food = "{\"_list\":[{\"_uid\":\"steak\",\"OnConsume\":{\"Hunger\":50}},{\"_uid\":\"berry\",\"OnConsume\":{\"Hunger\":20}},{\"_uid\":\"flask\",\"OnConsume\":{\"Thirst\":20}}]}";
            JsonUtility.FromJsonOverwrite(food, container.Resolve<Items>());
            JsonUtility.FromJsonOverwrite(food, ScriptableObject.CreateInstance<Items>());
            // A 30-point drop is the need that the offered item is matched against.
            container.Resolve<ICharacteristicManager>().Change("Energy", new ChangesData { Type = EffectType.down, Value = 30 });

            Assert.Equal("berry", container.Resolve<ItemsForConsume>().GetSuitableItemForBuyers("Energy").Id);
        }
    }
}
