using System;
using System.Collections.Generic;
using Survival.Controllers;

namespace Survival.Islands.Data
{
    /// <summary>
    /// A drop container placed on an island; Place and PrefabIndex pick its spot and model.
    /// </summary>
    [Serializable]
    public class DropContainersForIsland
    {
        public string Container;
        public int Place;
        public int PrefabIndex;
        public List<ItemForAdd> Items;
        public DropContainers.TypeDropContainers Type;
        public bool IsDoubled;
    }
}
