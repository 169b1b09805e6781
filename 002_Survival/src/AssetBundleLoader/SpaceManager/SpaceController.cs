using UnityEngine;

namespace AssetBundleLoader.SpaceManager
{
    public class SpaceController
    {
        public static void LogEmptySpace()
        {

        }

        /// <summary>
        /// Always returns false, whatever mb is.
        /// </summary>
        public static bool IsSpaceEnough(int mb)
        {
            return false;
        }
    }
}
