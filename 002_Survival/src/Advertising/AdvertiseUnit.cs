using System;
using Advertising.Enums;
using Advertising.Interfaces;

namespace Advertising
{
    /// <summary>
    /// One ad format of the AdvertiseManager (the video or the interstitial) over its provider: loads
    /// it, tells whether it is ready and shows it. WaitingListener hears of a show that waits for a
    /// load (the SDK here answers a load at once, so the wait it is handed is not bounded), LoadedListener of a load (true when a
    /// show was waiting for it) and FailedListener of a load that failed.
    /// </summary>
    public class AdvertiseUnit
    {
        private readonly IAdvertiseProvider _provider;
        private Action<Result> _waitingShow;

        public event Action<Action<int>> WaitingListener;
        public event Action<bool> LoadedListener;
        public event Action<bool> FailedListener;

        public bool IsOpen { get; private set; }

        public AdvertiseUnit(IAdvertiseProvider provider)
        {
            _provider = provider;
        }

        public bool Ready() => _provider.IsReady();

        public void Load(Action<Result> onLoad = null)
        {
            _provider.Preload(result =>
            {
                var waiting = _waitingShow != null;
                if (result == Result.Success)
                    LoadedListener?.Invoke(waiting);
                else
                    FailedListener?.Invoke(waiting);
                onLoad?.Invoke(result);
            });
        }

        /// <summary>
        /// Shows the ad if it is ready and answers true; else loads it, keeps the show for WarmUp
        /// and answers false.
        /// </summary>
        public bool Show(Action<Result> onResult)
        {
            if (!Ready())
            {
                _waitingShow = onResult;
                WaitingListener?.Invoke(seconds => { });
                Load();
                return false;
            }

            IsOpen = true;
            _provider.Show(result =>
            {
                IsOpen = false;
                onResult?.Invoke(result);
            });
            return true;
        }

        /// <summary>
        /// Shows the ad a show was waiting for, now that it is loaded.
        /// </summary>
        public void WarmUp()
        {
            var onResult = _waitingShow;
            _waitingShow = null;
            if (onResult != null)
                Show(onResult);
        }
    }
}
