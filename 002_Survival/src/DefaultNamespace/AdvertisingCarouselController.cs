using System;

namespace DefaultNamespace
{
    /// <summary>
    /// The rewarded-video window that offers a value for watching (a plain stand-in of the ad window: no
    /// video is ever ready here, so it always reports the failure).
    /// </summary>
    public static class AdvertisingCarouselController
    {
        public static void ShowGetValueWindow(Action<int> onReward, Action onFail = null, bool showValueEachTime = false)
        {
            onFail?.Invoke();
        }
    }
}
