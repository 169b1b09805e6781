/*
 * Checks BaseCellProgress in ticks. It runs from 0 to 120 s; at 30 s, 90 s remain, which reads as
 * 1 min 30 s with progress 0.25. At 120 s the progress ends and its producing flag clears.
 */
using Markers.WinkSystem.StationProgress;
using Xunit;

namespace Game.Tests.Markers
{
    public class StationProgressTests
    {
        /// <summary>
        /// One second is 10,000,000 ticks, the same unit as .NET's TimeSpan ticks.
        /// </summary>
        private const long Second = 10000000;

        [Fact]
        public void AStationsProgressCountsDownAndEndsAtItsDuration()
        {
            var progress = new BaseCellProgress { IsProduсe = true };
            progress.Init(0, 120 * Second);

            // 30 of 120 seconds gone leaves 90 s, which reads as 1 minute and 30 seconds, with
            // progress 30 / 120 = 0.25.
            Assert.True(progress.Actualize(30 * Second));
            Assert.Equal(1, progress.Minutes);
            Assert.Equal(30, progress.Second);
            Assert.Equal(0.25f, progress.Progress, 3);

            // Actualize returns false once the duration is reached.
            Assert.False(progress.Actualize(120 * Second));
            Assert.False(progress.IsProduсe);
            Assert.Equal(0, progress.Minutes);
        }
    }
}
