using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace.Survival.Days;
using Observer;
using Other.Enums;
using Start;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.World
{
    public class DaysTests
    {
        [Fact]
        public void TheSunTurnsAndTheWorldClockGoesAsTheWorldStepsAndAMinuteOfPlayCountsADayOnTheHudAndNightComesAndGoes()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var sun = container.Resolve<Other.Sun>().transform;
            var clock = sun.GetComponent<Other.Sun>();
            var text = Object.FindObjectOfType<DaysView>().GetComponentInChildren<Text>();
            var light = Hud.HpAlertTests.Field<Light>(clock, "_light");
            var heard = new List<DayState>();
            container.Resolve<ObserverManager>().GetObserver<DayState>(nameof(DayState)).Update += heard.Add;

            // The HUD has attached the panel: the first day shows and the sun stands a day's 15 degrees on.
            Assert.StartsWith("1 ", text.text);
            Assert.Equal(15f, sun.eulerAngles.x, 1);

            // The world clock turns a day a minute too (the shipped WorldTime's speed): half a minute on, the sun's state is mid-day
            // (by day the hour over 24 plus the shipped sunrise's, 6 o'clock's: 0.75 at noon).
            for (var i = 0; i < 30 / Time.Step; i++)
                EngineLoop.Frame();
            Assert.InRange(clock.State, 0.7f, 0.8f);
            var midday = light.intensity;
            for (var i = 0; i < 31 / Time.Step; i++)
                EngineLoop.Frame();
            var night = light.intensity;

            Assert.StartsWith("2 ", text.text);
            Assert.Equal(2, container.Resolve<IDataService>().Get(DaysManager.SAVE_KEY, 0));
            Assert.InRange(sun.eulerAngles.x, 30f, 31f);
            Assert.Equal(20f, sun.eulerAngles.y, 1);

            // The day state, as the night lights hear it: a new world's midnight, Day at the shipped sunrise (6 o'clock, a
            // quarter of a minute on), Night at the next midnight, Day again; the sun's light is brighter at midday than at night.
            for (var i = 0; i < 16 / Time.Step; i++)
                EngineLoop.Frame();
            Assert.Equal(new[] { DayState.Night, DayState.Day, DayState.Night, DayState.Day }, heard);
            Assert.True(midday > night, $"midday {midday}, night {night}");
        }
    }
}
