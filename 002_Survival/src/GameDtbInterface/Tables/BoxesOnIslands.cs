using System;
using System.Collections.Generic;
using Survival.Islands.Data;

namespace GameDtbInterface.Tables
{
    /// <summary>
    /// A row of the game designers' table of loot boxes on islands: the box type, how many (at most Max)
    /// and the places they may spawn at with their chances.
    /// </summary>
    [Serializable]
    public class BoxesOnIslands
    {
        public string TypeId;
        public Limit Max = new Limit();
        public Survival.Helpers.Range Count = new Survival.Helpers.Range();
        public List<DropSpawn> Spawns = new List<DropSpawn>();

        [Serializable]
        public class Limit
        {
            public int Value;
        }
    }
}
