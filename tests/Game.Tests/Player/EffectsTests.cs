/*
 * Builds the characteristics and effects managers in a small container from JSON data, and moves
 * time by running engine frames. The tests check that a hunger range starts a health effect that
 * ticks until hunger leaves the range, that a timed effect ends and is replaced when started
 * again, and that changes are clamped and saved. Each test calls Container, which resets the
 * engine loop and initializes the effects manager before the characteristics manager.
 */
using Acme.Cloud.DataService;
using Acme.Cloud.DataService.Interfaces;
using Survival.Scales;
using Survival.Scales.DataBase;
using Survival.Scales.Interfaces;
using Survival.Signals;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Player
{
    public class EffectsTests
    {
        // Health 0..100; hunger 0..100 whose range "Full" (80..100) starts the effect "Full.on": +10
        // health a second until "Full.off".
        const string Characteristics = "{\"_characteristics\":[" +
            "{\"Uid\":\"Health\",\"Value\":50,\"CommonRange\":{\"Min\":0,\"Max\":100},\"Intervals\":[]}," +
            "{\"Uid\":\"Hunger\",\"Value\":90,\"CommonRange\":{\"Min\":0,\"Max\":100},\"Intervals\":[{\"Name\":\"Full\",\"Min\":80,\"Max\":100}]}]}";
        /// <summary>
        /// Its only ending is the "Full.off" signal, so health keeps rising for as long as hunger
        /// stays inside Full.
        /// </summary>
        const string Effects = "{\"_effects\":[{\"Uid\":\"Full.on\",\"LoopTime\":0," +
            "\"Actions\":[{\"Characteristic\":\"Health\",\"Type\":1,\"Value\":10,\"RepeatTime\":1}]," +
            "\"Endings\":[{\"End\":0,\"EndSignal\":\"Full.off\"}]}]}";

        /// <summary>
        /// Reads both JSON strings into new ScriptableObject instances, binds them with the given
        /// data service, and initializes effects before characteristics. Passing the same
        /// DataService to a second call is how the save test reads saved values back.
        /// </summary>
        static DiContainer Container(IDataService save)
        {
            EngineLoop.Reset();
            var characteristics = ScriptableObject.CreateInstance<CharacteristicsData>();
            JsonUtility.FromJsonOverwrite(Characteristics, characteristics);
            var effects = ScriptableObject.CreateInstance<EffectsData>();
            JsonUtility.FromJsonOverwrite(Effects, effects);
            var container = new DiContainer();
            container.BindInstance(characteristics);
            container.BindInstance(effects);
            // Bound from the caller's instance, so two containers can share one save.
            container.Bind<IDataService>().FromInstance(save).AsSingle();
            container.Bind<CharacteristicChanged>().AsSingle();
            container.Bind<CharacteristicFabric>().AsSingle();
            container.Bind<CharacteristicSaveLoad>().AsSingle();
            container.BindInterfacesAndSelfTo<EffectsManager>().AsSingle();
            container.BindInterfacesAndSelfTo<CharacteristicsManager>().AsSingle();
            container.Resolve<EffectsManager>().Initialize();
            container.Resolve<CharacteristicsManager>().Initialize();
            return container;
        }

        /// <summary>
        /// Runs one frame per Time.Step until the seconds are covered, rounding up: with a step of
        /// 0.3, 0.5 / 0.3 is about 1.67, so i takes 0 and 1 and two frames run.
        /// </summary>
        static void Seconds(float seconds)
        {
            for (var i = 0; i < seconds / Time.Step; i++)
                EngineLoop.Frame();
        }

        [Fact]
        public void AFullStomachRegeneratesHealthOverFramesUntilHungerLeavesItsRange()
        {
            var characteristics = Container(new DataService()).Resolve<ICharacteristicManager>();
            var health = characteristics.GetCharacteristic("Health");

            // Half a second at +10 a second puts health near 55 from its 50; the range allows for
            // frame timing.
            Seconds(0.5f);
            Assert.InRange(health.Value, 53, 57);
            Seconds(1.5f);
            // Two seconds in all take health past 70.
            Assert.True(health.Value > 70);

            // Lowering hunger by 20 takes it from 90 to 70, below Full's minimum of 80.
            characteristics.Change("Hunger", new ChangesData { Type = EffectType.down, Value = 20 });
            var stopped = health.Value;
            Seconds(2f);
            // Health no longer moves once hunger has left the range.
            Assert.Equal(stopped, health.Value);
            Assert.Equal(70, characteristics.GetCharacteristic("Hunger").Value);
        }

        [Fact]
        public void ATimedEffectStopsAfterItsSecondsAndStartingItAgainReplacesIt()
        {
            var container = Container(new DataService());
            var effects = container.Resolve<EffectsManager>();
            var health = container.Resolve<ICharacteristicManager>().GetCharacteristic("Health");
            // Clear drops the effects already running, such as "Full.on" started by hunger 90, so
            // only the bleeding moves health.
            effects.Clear();
            // Lowers health by 5 each second and ends by time; the time is given as the string
            // "1.5".
            var bleeding = new EffectData
            {
                Uid = "Bleeding", LoopTime = 0,
                Actions = new System.Collections.Generic.List<EffectActionData> { new EffectActionData { Characteristic = "Health", Type = EffectType.down, Value = 5, RepeatTime = 1 } },
                Endings = new System.Collections.Generic.List<EndEffect> { new EndEffect { End = EndType.time, EndValue = "1.5" } }
            };

            effects.Add(bleeding, 1f);
            // The same effect added twice leaves one entry: the second replaces the first.
            effects.Add(bleeding, 1f);
            Assert.Single(effects.Effects);
            Seconds(2f);
            Assert.False(effects.IsActive("Bleeding"));
            var stopped = health.Value;
            // From health 50, the 5-point ticks must leave it within 30 to 45.
            Assert.InRange(stopped, 30, 45);
            // Another second shows that nothing lowers health once the effect has ended.
            Seconds(1f);
            Assert.Equal(stopped, health.Value);
        }

        [Fact]
        public void ChangesStayInsideTheRangeAndSavedValuesComeBack()
        {
            var save = new DataService();
            var characteristics = Container(save).Resolve<ICharacteristicManager>();
            // Raising by 500 stops at the range's maximum of 100.
            characteristics.Change("Health", new ChangesData { Type = EffectType.up, Value = 500 });
            Assert.Equal(100, characteristics.GetCharacteristic("Health").Value);
            // EffectType.to sets the value outright, here to 30.
            characteristics.Change("Health", new ChangesData { Type = EffectType.to, Value = 30 });
            characteristics.Save();

            // A second container on the same data service reads back 30 rather than the JSON's 50.
            var loaded = Container(save).Resolve<ICharacteristicManager>();
            Assert.Equal(30, loaded.GetCharacteristic("Health").Value);
            // An unknown uid throws KeyNotFoundException instead of returning null.
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => loaded.GetCharacteristic("Mana"));
        }
    }
}
