using Advertising.Enums;
using UnityEngine;
namespace Advertising.Interfaces
{

    /// <summary>
    /// Represents an Advertise provider.
    /// </summary>
    public interface IAdvertiseProvider
    {
        /// <summary>
        /// Try to show an Advertise.
        /// </summary>
        void Show(System.Action<Result> onShowResult);
        /// <summary>
        /// Preloads an advertise that is ready to Show.
        /// </summary>
        /// <param name="onPreloadResult">Whether the advertise had been loaded successfully.</param>
        void Preload(System.Action<Result> onPreloadResult);

        /// <summary>
        /// Whether the Advertise is ready to Show.
        /// </summary>
        /// <returns>Whether the Advertise is ready to Show.</returns>
        bool IsReady();

        /// <summary>
        /// IsReady only answers yes or no. This can also tell Loading apart from Idle or NotReady,
        /// for example before deciding whether to call Preload again.
        /// </summary>
        AdState GetState();
    }
}
