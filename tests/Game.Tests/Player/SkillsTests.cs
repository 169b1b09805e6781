/*
 * Loads the game scene with PlayerPrefs cleared, replaces the skill data with JSON, and buys a
 * skill level. A second SkillsUpSaver made by the container and initialized acts as the next
 * start: it reads the saved levels back and replays their effects. The first test checks the
 * replayed signal, the coefficients and the level numbers; the second checks that the armour
 * coefficient swaps a jacket effect's characteristic for the tier it falls in.
 */
using System.Collections.Generic;
using DefaultNamespace;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Player
{
    public class SkillsTests
    {
        [Fact]
        public void ABoughtSkillLevelIsSavedAndItsEffectReplayedAtTheNextStart()
        {
            EngineLoop.Reset();
            // Cleared so that levels saved by earlier tests are not read back.
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            // "sharp" needs player level 2; its level 1 raises the damage by 10 percent.
            JsonUtility.FromJsonOverwrite("{\"data\":[{\"Uid\":\"sharp\",\"Levels\":[{\"PlayerLevel\":2}," +
                "{\"Effect\":\"MaxDmg\",\"Value\":10},{\"Effect\":\"MaxDmg\",\"Value\":25}]}]}", container.Resolve<SkillsData>());
            var skills = container.Resolve<SkillsUpSaver>();
            var sharp = container.Resolve<SkillsData>().data[0];
            // The second argument is checked against the skill's PlayerLevel of 2: 1 is short, 2
            // is enough.
            Assert.False(skills.IsPlayerLevelForSkill(sharp, 1));
            Assert.True(skills.IsPlayerLevelForSkill(sharp, 2));

            skills.AddLevel("sharp");
            var replayed = new List<(string, float)>();
            // The listener is added after AddLevel, so only the replay at start-up is recorded.
            container.Resolve<SkillEffectChange>().Listen((effect, value) => replayed.Add((effect, value)));
            // Instantiate makes a new SkillsUpSaver rather than the bound one; its Initialize is
            // the start-up that replays saved levels.
            container.Instantiate<SkillsUpSaver>().Initialize();

            Assert.Equal(new[] { ("MaxDmg", 10f) }, replayed);
            // Level 1's 10 percent gives a coefficient of 1 + 10 / 100 = 1.1.
            Assert.Equal(1.1f, SkillEffectsManager.GetSkillEffectCoefFromDictionary(SkillEffectType.MaxDmg), 3);
            // A skill type that no bought level raises keeps a coefficient of 1.
            Assert.Equal(1f, container.Resolve<SkillEffectsManager>().GetSkillEffectCoef(SkillEffectType.Defence));
            Assert.Equal(1, skills.GetLevelUp("sharp"));
            // Level 1 of the skill's two effect levels, so not yet the maximum.
            Assert.False(skills.IsSkillLevelMax(sharp));
        }

        [Fact]
        public void TheArmourSkillRaisesTheClothesEffectsToTheTierOfItsCoefficient()
        {
            EngineLoop.Reset();
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            JsonUtility.FromJsonOverwrite("{\"_list\":[{\"_uid\":\"jacket\",\"Kind\":21},{\"_uid\":\"apple\",\"Kind\":1}]}", container.Resolve<Things.Models.Items>());
            var effects = container.Resolve<Survival.Scales.DataBase.EffectsData>();
            // One tier, from 1.2 to 1.5, that swaps "armor" for "armor.2"; both effects below use
            // it.
            var tiers = "\"Coefficients\":[{\"MinCoef\":1.2,\"MaxCoef\":1.5,\"Effects\":[{\"ChangedUid\":\"armor\",\"OnUid\":\"armor.2\"}]}]";
            JsonUtility.FromJsonOverwrite("{\"_effects\":[{\"Uid\":\"jacket\",\"Actions\":[{\"Characteristic\":\"armor\"}]," + tiers + "}," +
                "{\"Uid\":\"apple\",\"Actions\":[{\"Characteristic\":\"armor\"}]," + tiers + "}]}", effects);
            typeof(Survival.Scales.DataBase.EffectsData).GetField("_copyEffects", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(effects, null);
            // "tough" level 1 adds 30 percent armour: a coefficient of 1.3, in the jacket's second tier.
            JsonUtility.FromJsonOverwrite("{\"data\":[{\"Uid\":\"tough\",\"Levels\":[{\"PlayerLevel\":0},{\"Effect\":\"IncArmor\",\"Value\":30}]}]}", container.Resolve<SkillsData>());
            container.Resolve<SkillsUpSaver>().AddLevel("tough");

            // As above, a new saver's Initialize replays the bought level.
            container.Instantiate<SkillsUpSaver>().Initialize();

            // 1.3 lies within 1.2 to 1.5, so the jacket's action now points at "armor.2".
            Assert.Equal("armor.2", effects.GetData("jacket").Actions[0].Characteristic);
            // The apple's effect carries the same tier but keeps "armor", so the swap depends on
            // the item and not on the tier data alone.
            Assert.Equal("armor", effects.GetData("apple").Actions[0].Characteristic);
        }
    }
}
