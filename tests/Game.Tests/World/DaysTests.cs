using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace.Survival.Days;
using Start;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.World
{
    public class DaysTests
    {
        [Fact]
        public void TheSunTurnsAndTheWorldClockGoesAsTheWorldStepsAndAMinuteOfPlayCountsADayOnTheHud()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var sun = container.Resolve<Other.Sun>().transform;
            var clock = sun.GetComponent<Other.Sun>();
            var text = Object.FindObjectOfType<DaysView>().GetComponentInChildren<Text>();

            // The HUD has attached the panel: the first day shows and the sun stands a day's 15 degrees on.
            Assert.StartsWith("1 ", text.text);
            Assert.Equal(15f, sun.eulerAngles.x, 1);

            // The world clock turns a day a minute too (the shipped WorldTime's speed): half a minute on, the sun's state is mid-day.
            for (var i = 0; i < 30 / Time.Step; i++)
                EngineLoop.Frame();
            Assert.InRange(clock.State, 0.45f, 0.55f);
            for (var i = 0; i < 31 / Time.Step; i++)
                EngineLoop.Frame();

            Assert.StartsWith("2 ", text.text);
            Assert.Equal(2, container.Resolve<IDataService>().Get(DaysManager.SAVE_KEY, 0));
            Assert.InRange(sun.eulerAngles.x, 30f, 31f);
            Assert.Equal(20f, sun.eulerAngles.y, 1);
        }
    }
}
