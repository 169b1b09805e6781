/*
 * Runs the sky manager's clock and weather events over a short span of frames. The clock starts
 * just before midnight in the last month, with one day per month, so the day must roll over and
 * wrap the month to 1. Two events are set: a fog that never starts, and a rain shower that must
 * switch on the mild rain object. Once the shower's window closes, the weather turns to its
 * follow-up, the rain is switched off, and the event is removed from the list.
 */
using System.Collections.Generic;
using Nordarex.SKYMASTER;
using UnityEngine;
using Xunit;
using Weather = Nordarex.SKYMASTER.SkyMasterManager.Volume_Weather_types;
using EventWeather = Nordarex.SKYMASTER.WeatherEventSM.Volume_Weather_event_types;

namespace Game.Tests.World
{
    public class SkyTests
    {
        [Fact]
        public void TheSkyClockTurnsTheDayAndMonthAndAWeatherEventRainsUntilItsWindowEnds()
        {
            EngineLoop.Reset();
            var host = new GameObject("Sky");
            host.SetActive(false);
            var rain = new GameObject("Rain");
            rain.SetActive(false);
            var sky = host.AddComponent<SkyMasterManager>();
            sky.Auto_Cycle_Sky = true;
            sky.SPEED = 3f; // a tenth of an hour a frame
            // Ten frames add about an hour, carrying the clock past midnight; with one day a
            // month, starting in month 12, that crossing must wrap to month 1.
            sky.Current_Time = 23.5f;
            sky.Current_Month = 12;
            sky.days_per_month = 1;
            sky.Seasonal_change_auto = true;
            sky.currentWeatherName = Weather.Sunny;
            sky.Rain_Mild = rain;
            // Chance 0 keeps the fog from ever starting, even though its window spans the days
            // run; it is the only event left at the end.
            var fog = new WeatherEventSM { Weather_type = EventWeather.HeavyFog, EventStartMonth = 1, EventEndMonth = 1,
                EventStartDay = 1, EventEndDay = 9, EventEndHour = 24f, Chance = 0f, concurrent = true };
            // The shower has chance 1 and a window ending at hour 1 of day 2, so it is raining
            // after the first ten frames.
            var shower = new WeatherEventSM { Weather_type = EventWeather.Rain, FollowUpWeather = EventWeather.Cloudy,
                EventStartMonth = 1, EventEndMonth = 1, EventStartDay = 2, EventEndDay = 2, EventEndHour = 1f, Chance = 1f };
            sky.WeatherEvents = new List<WeatherEventSM> { fog, shower };
            host.SetActive(true);

            for (var i = 0; i < 10; i++)
                EngineLoop.Frame();

            Assert.Equal(2f, sky.Current_Day);
            Assert.Equal(1, sky.Current_Month);
            Assert.Equal(4, sky.Season);
            Assert.Equal(Weather.Rain, sky.currentWeatherName);
            Assert.True(rain.activeSelf);
            Assert.False(fog.is_activated);

            // Ten more frames move the clock past hour 1, which closes the shower's window.
            for (var i = 0; i < 10; i++)
                EngineLoop.Frame();

            Assert.Equal(Weather.Cloudy, sky.currentWeatherName);
            Assert.False(rain.activeSelf);
            Assert.Equal(new[] { fog }, sky.WeatherEvents);
            Object.Destroy(host);
        }
    }
}
