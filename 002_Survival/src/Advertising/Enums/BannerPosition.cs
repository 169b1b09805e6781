/*
 * Banner screen positions; the uppercase names are aliases of the first members.
 */
using UnityEngine;

namespace Advertising.Enums
{

    /// <summary>
    /// Represents the banner positions.
    /// </summary>
    public enum BannerPosition
    {
        HorizontalTopCenter,
        HorizontalBottomCenter,
        VerticalLeftCenter,
        VerticalRightCenter,
        /// <summary>
        /// CENTER follows BOTTOM (1), so it gets value 2, the same as VerticalLeftCenter.
        /// </summary>
        TOP = HorizontalTopCenter, BOTTOM = HorizontalBottomCenter, CENTER
    }
}
