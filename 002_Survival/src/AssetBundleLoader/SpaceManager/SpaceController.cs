/*
 * Reports free space, in whole megabytes, on the drive holding the application's persistent data.
 */
using UnityEngine;

namespace AssetBundleLoader.SpaceManager
{
    public class SpaceController
    {
        public static void LogEmptySpace()
        {
            Debug.Log("Free space: " + FreeSpaceMb() + " MB");
        }

        /// <summary>
        /// Whether the drive of the application's data has mb megabytes free.
        /// </summary>
        public static bool IsSpaceEnough(int mb)
        {
            return FreeSpaceMb() >= mb;
        }

        private static long FreeSpaceMb()
        {
            var root = System.IO.Path.GetPathRoot(System.IO.Path.GetFullPath(Application.persistentDataPath));
            // Integer division truncates, so 5,368,709,120 free bytes divided by 1,048,576 gives
            // 5120 MB.
            return new System.IO.DriveInfo(root).AvailableFreeSpace / (1024 * 1024);
        }
    }
}
