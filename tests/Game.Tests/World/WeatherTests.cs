/*
 * Loads the game scene and adds a sky manager set to rain, with a rain object held a set distance
 * above the hero, a sun that follows the hero, and a preset. Each frame must place the rain above
 * wherever the player stands and put the sun at his position. It must also write the preset's
 * values into the sky material.
 */
using Nordarex.SKYMASTER;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.World
{
    public class WeatherTests
    {
        [Fact]
        public void TheRainAndTheSunGoWithThePlayerTheSkyFindsUnderItsPresetSky()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            // The scene's player is found by tag; the sky manager must find and follow the same
            // object.
            var player = GameObject.FindGameObjectWithTag("Player").transform;
            var sky = new GameObject("Sky");
            sky.SetActive(false);
            var manager = sky.AddComponent<SkyMasterManager>();
            manager.currentWeatherName = SkyMasterManager.Volume_Weather_types.Rain;
            manager.Rain_Mild = new GameObject("Rain");
            manager.RainDistAboveHero = 10f;
            manager.SunSystem = new GameObject("Sun");
            manager.SunFollowHero = true;
            manager.Preset = 2;
            manager.skyMat = new Material((Shader)null);
            // Activating only after setup lets the manager start with the rain, sun and preset
            // values already set.
            sky.SetActive(true);

            // Over the sand, where he stands.
            var y = player.position.y;
            player.position = new Vector3(5f, y, 5f);
            // One frame must put the rain RainDistAboveHero (10) straight above the player and the
            // sun exactly on him.
            EngineLoop.Frame();
            Assert.True(manager.Rain_Mild.activeSelf);
            Assert.Equal(new Vector3(5f, y + 10f, 5f), manager.Rain_Mild.transform.position);
            Assert.Equal(player.position, manager.SunSystem.transform.position);
            // The preset's scattering reaches the sky's material, seen from the camera.
            Assert.Equal(0.0025f * 25f, manager.skyMat.GetFloat("_fKrESun"), 5);
            Assert.Equal(2f, manager.skyMat.GetFloat("_fExposure"));

            player.position = new Vector3(-5f, y, 0f);
            // Moving the player and running another frame shows the rain follows him on every
            // frame, not only at start.
            EngineLoop.Frame();
            Assert.Equal(new Vector3(-5f, y + 10f, 0f), manager.Rain_Mild.transform.position);
        }
    }
}
