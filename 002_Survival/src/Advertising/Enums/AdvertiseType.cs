using UnityEngine;

namespace Advertising.Enums
{

    /// <summary>
    /// Represents the advertise types.
    /// </summary>
    public enum AdvertiseType
    {
        /// <summary>
        /// Values count from zero in declared order; appending keeps existing values unchanged.
        /// </summary>
        Banner,
        Interstitital,
        Video,
        Native,
        Time,
        Interstitial = Interstitital
    }
}
