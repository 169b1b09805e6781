using UnityEngine;
namespace Advertising.Interfaces
{

    /// <summary>
    /// Represents an Advertise controller.
    /// </summary>
    public interface IAdvertiseController
    {
        /// <summary>
        /// Retrieves an instance of an Video advertise.
        /// </summary>
        /// <returns>
        /// An Video Ad.
        /// </returns>
        IAdvertiseProvider Video();

        /// <summary>
        /// Retrieves an instance of an Interstitial advertise.
        /// </summary>
        /// <returns>
        /// An Interstitial Ad.
        /// </returns>
        IAdvertiseProvider Interstitial();

        /// <summary>
        /// Retrieves an instance of an Banner advertise.
        /// </summary>
        /// <returns>
        /// An Banner Ad.
        /// </returns>
        IBannerProvider Banner();

        /// <summary>
        /// Retrieves an instance of an Native advertise.
        /// </summary>
        /// <returns>
        /// An Native Ad.
        /// </returns>
        INativeProvider Native();

        /// <summary>
        /// Read-only through this interface. Nothing here fixes its format, or says whether it may
        /// be null or empty before a value is known.
        /// </summary>
        string UserID { get; }        
    }
}
