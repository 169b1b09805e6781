using System;
using System.Collections.Generic;
using DropContainers;

namespace Survival.Islands.Data
{
    /// <summary>
    /// The drop containers islands may get, by their uid: the models each may be made from.
    /// </summary>
    [Serializable]
    public class IslandDropContainers
    {
        public List<IslandContainer> Containers = new List<IslandContainer>();

        public IslandContainer GetIslandContainer(string uid)
        {
            var key = uid?.Split('_')[0];
            return Containers.Find(c => c.Uid == uid) ?? Containers.Find(c => c.Uid == key);
        }

        [Serializable]
        public class IslandContainer
        {
            public string Uid;
            public List<DropContainerComponent> ContainerPrefabs = new List<DropContainerComponent>();
        }
    }
}
