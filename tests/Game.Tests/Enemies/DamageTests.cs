/*
 * Checks that DamageManager lowers a hit on an armoured bot but passes a hit on a bare shark
 * through unchanged, reading the result from the PlayerDoesDamage signal. The constructor loads
 * GameScene, fills the container's cloth catalogue, effects and armour bands, and records every
 * signal in _dealt. Enemy gives an object a SharkManager and registers it with EnemyFabric under
 * the object's instance id, which is how the damage code reaches its model.
 */
using System.Collections.Generic;
using DamageSystem;
using DefaultNamespace.Bots;
using Other;
using Start;
using Survival.Ai.Enemy;
using Survival.Ai.Enemy.Models;
using Survival.Ai.EnemyShark;
using Survival.Player3d;
using Survival.Scales.DataBase;
using Things.Enums;
using Things.Models;
using UnityEngine;
using Xunit;
using Zenject;

namespace Game.Tests.Enemies
{
    public class DamageTests
    {
        // The bot's default outfit, one cloth of each kind; a helmet worth 10 armour, which falls in
        // the band that takes 20 percent of the wearer's max health off each hit.
        static readonly string[] Outfit = { "1_5", "2_1", "3_3", "4_2", "5_2", "6_1" };
        /// <summary>
        /// Gives the helmet uid an armour value of 10, which falls in the 1 to 100 band set up
        /// below.
        /// </summary>
        const string Effects = "{\"_effects\":[{\"Uid\":\"helmet\",\"Value\":10}]}";

        private readonly DiContainer _container;
        /// <summary>
        /// Holds each (target, damage) pair in the order the signals fire; the test compares the
        /// whole list at once.
        /// </summary>
        private readonly List<(GameObject, float)> _dealt = new List<(GameObject, float)>();

        public DamageTests()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            _container = host.Context.Container;
            // The settings assets the survival settings installer binds, filled.
            var cloth = _container.Resolve<ClothData>();
            // kinds is matched to Outfit by index, so "1_5" becomes Body, "2_1" becomes Overall,
            // and so on. Both arrays must keep the same length and order.
            var kinds = new[] { ThingClass.Body, ThingClass.Overall, ThingClass.Clothes, ThingClass.Shoes, ThingClass.Headress, ThingClass.Gloves };
            var catalogue = new List<Cloth> { new Cloth { Uid = "helmet", Type = ThingClass.Headress, DisableBodyParts = new TypeBodyParts[0] } };
            for (var i = 0; i < Outfit.Length; i++)
                catalogue.Add(new Cloth { Uid = Outfit[i], Type = kinds[i], DisableBodyParts = new TypeBodyParts[0] });
            // Newtonsoft writes the list, and JsonUtility overwrites the existing ClothData
            // asset's _clothData field with it, leaving the asset's other fields as they are.
            JsonUtility.FromJsonOverwrite("{\"_clothData\":" + Newtonsoft.Json.JsonConvert.SerializeObject(catalogue) + "}", cloth);
            var effects = _container.Resolve<EffectsData>();
            JsonUtility.FromJsonOverwrite(Effects, effects);
            var armor = _container.Resolve<ArmorDatabase>();
            // Armour of 0 reduces nothing. Armour from 1 to 100 takes 20 percent of max health off
            // each hit.
            armor.Values = new List<ArmorValue>
            {
                new ArmorValue { MinArmor = 0, MaxArmor = 0, Reduction = 0 },
                new ArmorValue { MinArmor = 1, MaxArmor = 100, Reduction = 20 }
            };
            // Records each hit the damage code reports, after any armour reduction.
            _container.Resolve<PlayerDoesDamage>().Listen((target, damage) => _dealt.Add((target, damage)));
        }

        private GameObject Enemy(string name, float maxHp)
        {
            var enemy = new GameObject(name);
            var manager = enemy.AddComponent<SharkManager>();
            // Only MaxHP is set on the model; the armour reduction is a share of this value.
            manager.Initialiaze(enemy, new EnemyModel { MaxHP = maxHp });
            // Registered under the object's instance id, so DoDamage can find the manager from the
            // GameObject alone.
            _container.Resolve<EnemyFabric>().GetManagers()[enemy.GetInstanceID()] = manager;
            return enemy;
        }

        [Fact]
        public void ABotsArmourTakesItsShareOfItsHealthOffEachHit()
        {
            var bot = Enemy("Bot", 50f);
            var body = new GameObject("Body");
            body.transform.SetParent(bot.transform);
            // The cloth equipment sits on a child Body object and is injected for its settings
            // before the helmet is equipped.
            var clothes = body.AddComponent<BotClothEquipment>();
            _container.Inject(clothes);
            clothes.Equip(new List<string> { "helmet" });
            var shark = Enemy("Shark", 50f);
            var damage = _container.Resolve<DamageManager>();

            // Both 30-point hits are expected to be accepted. The armour shows only in the value
            // the signal carries, not in the return value.
            Assert.True(damage.DoDamage(bot, 30f));
            Assert.True(damage.DoDamage(shark, 30f));

            // 20 percent of 50 health is 10 off the bot's hit; the shark wears nothing.
            Assert.Equal(new[] { (bot, 20f), (shark, 30f) }, _dealt);
        }
    }
}
