using UnityEngine;

namespace Survival.Drawers
{
    /// <summary>
    /// Layer masks for the casts of the tools.
    /// </summary>
    public static class CalculateLayerMasks
    {
        public static int Terrain => LayerMask.GetMask("Terrain");
    }
}
