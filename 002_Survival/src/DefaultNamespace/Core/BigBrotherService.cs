using Acme.Utils;

namespace DefaultNamespace.Core
{
    /// <summary>
    /// Starts the game's energy timer on the game timer; its id is kept.
    /// </summary>
    public class BigBrotherService
    {
        private readonly GameTimer _gameTimer;

        public int TimerId { get; private set; } = -1;

        public void StartTimer(float seconds) => TimerId = _gameTimer.Start(seconds);
    }

    /// <summary>
    /// The parameters the game's server sets; no server is asked here, so they keep the values set on them.
    /// </summary>
    public class ServerParamsRepository
    {
        public float EnergyTimerSpanInSeconds { get; set; }
    }
}
