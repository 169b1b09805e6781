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
            PlayerPrefs.DeleteAll();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            // "sharp" needs player level 2; its level 1 raises the damage by 10 percent.
            JsonUtility.FromJsonOverwrite("{\"data\":[{\"Uid\":\"sharp\",\"Levels\":[{\"PlayerLevel\":2}," +
                "{\"Effect\":\"MaxDmg\",\"Value\":10},{\"Effect\":\"MaxDmg\",\"Value\":25}]}]}", container.Resolve<SkillsData>());
            var skills = container.Resolve<SkillsUpSaver>();
            var sharp = container.Resolve<SkillsData>().data[0];
            Assert.False(skills.IsPlayerLevelForSkill(sharp, 1));
            Assert.True(skills.IsPlayerLevelForSkill(sharp, 2));

            skills.AddLevel("sharp");
            var replayed = new List<(string, float)>();
            container.Resolve<SkillEffectChange>().Listen((effect, value) => replayed.Add((effect, value)));
            container.Instantiate<SkillsUpSaver>().Initialize();

            Assert.Equal(new[] { ("MaxDmg", 10f) }, replayed);
            Assert.Equal(1.1f, SkillEffectsManager.GetSkillEffectCoefFromDictionary(SkillEffectType.MaxDmg), 3);
            Assert.Equal(1f, container.Resolve<SkillEffectsManager>().GetSkillEffectCoef(SkillEffectType.Defence));
            Assert.Equal(1, skills.GetLevelUp("sharp"));
            Assert.False(skills.IsSkillLevelMax(sharp));
        }
    }
}
