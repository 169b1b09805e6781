using System.Collections.Generic;
using DefaultNamespace.Noise;
using DefaultNamespace.Noise.Data;
using Start;
using UnityEngine;
using Xunit;

namespace Game.Tests.Enemies
{
    public class NoiseTests
    {
        [Fact]
        public void NoiseOutsideAHouseRaisesNoAnxiety()
        {
            EngineLoop.Reset();
            var host = new Host();
            host.Load("GameScene");
            var container = host.Context.Container;
            var settings = container.Resolve<NoiseSettings>();
            // One step would take anxiety to its maximum if it counted.
            settings.NoiseUp = new List<NoiseUpValue> { new NoiseUpValue { Type = NoiseType.Move, Up = 10f } };
            settings.MaxAnxiety = 1f;
            settings.AnxietyIncreasePerSecond = 5f;
            var peaks = 0;
            container.Resolve<AnxietyMax>().Listen(_ => peaks++);

            container.Resolve<NoiseHappened>().Dispatch(new Vector3(1f, 0f, 2f));
            EngineLoop.Frame();

            Assert.Equal(new Vector3(1f, 0f, 2f), container.Resolve<NoiseHappened>().Location);
            Assert.Equal(0, peaks);
        }
    }
}
