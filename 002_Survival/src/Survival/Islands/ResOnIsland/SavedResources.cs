/*
 * Serializable pair of integer arrays recording used entries and places.
 */
using System;

namespace Survival.Islands.ResOnIsland
{
    [Serializable]
    public class SavedResources
    {
        public int[] Used;
        public int[] Places;
    }
}
