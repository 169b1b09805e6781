using System;
using Acme.Timestamps;

namespace DefaultNamespace.IO
{
    /// <summary>
    /// Command for requesting the server time from TIME_URL. The result is reported with a
    /// TopTableIOResult.
    /// </summary>
    public class GetServerTime : ServerBaseCommand
    {
        private readonly ITimestampParser _parser;
        private const string TIME_URL = "time.php";
        
        private Action<long, TopTableIOResult> _result;
        private long _lastRequestLocalTime;
        private long _lastServerTime;

        public void GetTime(Action<long, TopTableIOResult> result)
        {
            _result = result;
            _state = TimeLoaderState.IN_PROGRESS;
            Get(TIME_URL, OnGet);
        }

        /// <summary>
        /// The server answers its time in seconds; an answer that isn't a number is an error.
        /// </summary>
        private void OnGet(string resultString, TopTableIOResult result)
        {
            _state = TimeLoaderState.DONE;
            if (result == TopTableIOResult.Ok && long.TryParse(resultString, out var time))
            {
                _lastServerTime = time;
                _lastRequestLocalTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                _result.CallSafety(time, TopTableIOResult.Ok);
                return;
            }
            _result.CallSafety(default, result == TopTableIOResult.Ok ? TopTableIOResult.Error : result);
        }

        private TimeLoaderState _state;

        public TimeLoaderState CheckTimeState() => _state;

        /// <summary>
        /// The server's time now (in ticks), from its last answer and the local time passed since; 0 while the
        /// server has not answered.
        /// </summary>
        public long GetTimeByLocalMoment(int localMoment) => _lastServerTime == 0
            ? 0
            : (_lastServerTime + DateTimeOffset.UtcNow.ToUnixTimeSeconds() - _lastRequestLocalTime) * TimeSpan.TicksPerSecond;
    }
}
