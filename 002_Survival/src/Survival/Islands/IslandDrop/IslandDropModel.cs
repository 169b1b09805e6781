/*
 * Serializable drop setup for one island: an amount for each resource type and the ids of its drop
 * containers.
 */
using System;
using System.Collections.Generic;
using Survival.Islands.ResOnIsland.Model;

namespace Survival.Islands.IslandDrop
{
    [Serializable]
    public class IslandDropModel
    {
        public string IslandIndex;
        public List<EnvieronmentRes> Res;
        public List<string> DropContainers;

        [Serializable]
        public class EnvieronmentRes
        {
            public ResType ResType;
            public int ResAmount;
        }
    }
}
