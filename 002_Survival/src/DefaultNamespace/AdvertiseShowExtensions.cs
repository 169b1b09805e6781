using System;
using Advertising.Enums;

namespace DefaultNamespace
{
    /// <summary>
    /// An advert of a type shown from a place: an interstitial, or a rewarded video; onResult is told its result.
    /// </summary>
    public static class AdvertiseShowExtensions
    {
        public static void Show(this AdvertiseShow advertise, AdvertiseType type, AdMobID place, Action<Result> onResult)
        {
            if (type == AdvertiseType.Video)
                advertise.ShowVideo(place.ToString(), onResult);
            else
                advertise.Show(place.ToString(), onResult);
        }

        /// <summary>
        /// The place's answer: TEASER when no video is ready there, else the place.
        /// </summary>
        public static string Execute(this AdvertiseShow advertise, string place) => advertise.IsVideoReady() ? place : Constants.TEASER;
    }
}
