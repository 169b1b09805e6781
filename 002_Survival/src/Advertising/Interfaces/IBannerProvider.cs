/*
 * Contract for a banner ad that is shown at a position, then hidden or destroyed.
 */
using Advertising.Enums;
using UnityEngine;

namespace Advertising.Interfaces
{
    /// <summary>
    /// Represents a banner provider.
    /// </summary>
    public interface IBannerProvider
    {
        /// <summary>
        /// scene is 0 when the caller omits it.
        /// </summary>
        void Show(BannerPosition position, int scene = 0);

        void Hide();

        void Destroy();

        int GetBannerHeight();
    }
}
