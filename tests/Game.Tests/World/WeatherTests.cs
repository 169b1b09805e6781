using Nordarex.SKYMASTER;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.World
{
    public class WeatherTests
    {
        [Fact]
        public void TheRainAndTheSunGoWithThePlayerTheSkyFinds()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var player = GameObject.FindGameObjectWithTag("Player").transform;
            var sky = new GameObject("Sky");
            sky.SetActive(false);
            var manager = sky.AddComponent<SkyMasterManager>();
            manager.currentWeatherName = SkyMasterManager.Volume_Weather_types.Rain;
            manager.Rain_Mild = new GameObject("Rain");
            manager.RainDistAboveHero = 10f;
            manager.SunSystem = new GameObject("Sun");
            manager.SunFollowHero = true;
            sky.SetActive(true);

            player.position = new Vector3(5f, 0f, 5f);
            EngineLoop.Frame();
            Assert.True(manager.Rain_Mild.activeSelf);
            Assert.Equal(new Vector3(5f, 10f, 5f), manager.Rain_Mild.transform.position);
            Assert.Equal(player.position, manager.SunSystem.transform.position);

            player.position = new Vector3(-20f, 0f, 0f);
            EngineLoop.Frame();
            Assert.Equal(new Vector3(-20f, 10f, 0f), manager.Rain_Mild.transform.position);
        }
    }
}
