using UnityEngine;

namespace Survival.Helpers
{
    /// <summary>
    /// What the location keeps for the monster: the box of its apex, where the monster may not go.
    /// </summary>
    public static class Saves
    {
        public static BoxCollider LocationApexPoint;
    }
}
