using System;

namespace Survival.Islands.Data
{
    /// <summary>
    /// A place a drop container may spawn at, and the chance (0 to 1) it does.
    /// </summary>
    [Serializable]
    public class DropSpawn
    {
        public int Point;
        public float Chance;

        public DropSpawn(int point, float chance)
        {
            Point = point;
            Chance = chance;
        }
    }
}
