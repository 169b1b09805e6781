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
        }

        private void OnGet(string resultString, TopTableIOResult result)
        {
        }
    }
}
