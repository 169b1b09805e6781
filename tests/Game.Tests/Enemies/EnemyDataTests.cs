/*
 * Checks that AdditionalEnemyData answers HasKey for a present key and an absent one, and that
 * GetAddFloatValue parses the stored string "12.5" into the float 12.5.
 */
using System.Collections.Generic;
using DefaultNamespace;
using Survival.Ai.Enemy.Models;
using Xunit;

namespace Game.Tests.Enemies
{
    public class EnemyDataTests
    {
        [Fact]
        public void AnEnemysAuthoredExtraValuesAreReadByKey()
        {
            var model = new EnemyModel
            {
                AdditionalEnemyData = new AdditionalEnemyData
                {
                    Data = new List<StringEntry> { new StringEntry { key = "BiteDamage", value = "12.5" } }
                }
            };

            Assert.True(model.AdditionalEnemyData.HasKey("BiteDamage"));
            Assert.False(model.AdditionalEnemyData.HasKey("Poison"));
            Assert.Equal(12.5f, model.AdditionalEnemyData.GetAddFloatValue("BiteDamage"));
        }
    }
}
