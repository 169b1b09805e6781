using System.Collections.Generic;

namespace Survival.Islands.ResOnIsland
{
    /// <summary>
    /// Resources spawned on an island and how long they last.
    /// </summary>
    [System.Serializable]
    public class ResOnIslandModel
    {
        public string IslandIndex;
        public int TimeLive;
        public List<Model.Res> Resources;
        public List<string> ShowItems;
        /// <summary>
        /// The chance (out of 100) that the island gets this set of resources.
        /// </summary>
        public int ProcentFromThis;
    }
}
