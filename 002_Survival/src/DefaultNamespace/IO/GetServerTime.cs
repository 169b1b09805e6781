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
            Get(TIME_URL, OnGet);
        }

        /// <summary>
        /// The server answers its time in seconds; an answer that isn't a number is an error.
        /// </summary>
        private void OnGet(string resultString, TopTableIOResult result)
        {
            if (result == TopTableIOResult.Ok && long.TryParse(resultString, out var time))
            {
                _lastServerTime = time;
                _lastRequestLocalTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                _result.CallSafety(time, TopTableIOResult.Ok);
                return;
            }
            _result.CallSafety(default, result == TopTableIOResult.Ok ? TopTableIOResult.Error : result);
        }
    }
}
