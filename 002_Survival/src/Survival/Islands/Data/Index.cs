/*
 * Identifies an island by archipelago and island number. It converts that pair to and from a
 * single running number and a string key, and it marks the tutorial as (-1, -1). Equality compares
 * only Archipelago and Island.
 */
using System;
using Survival.Ai.Enemy.Models;
using DefaultNamespace;
using Survival.Islands.IslandDrop;
using UnityEngine;

namespace Survival.Islands.Data
{
    [Serializable]
    public struct Index
    {
        [HideInInspector]
        public int Arcipelago;
        public int Archipelago;
        public int Island;
        /// <summary>
        /// Islands per archipelago; the running number is Island plus Archipelago times this.
        /// </summary>
        [NonSerialized] const int MAX_ISLANDS_IN_ARCHIPELAGO = 34;
        public void Initialize() { }
        public Index(int arcipelago, int island)
        {
            Arcipelago = default;
            Archipelago = arcipelago;
            Island = island;
        }

        /// <summary>
        /// Splits a running number: 70 gives Island 70 % 34 = 2 and Archipelago 70 / 34 = 2, and
        /// GetNumber turns that back into 2 + 2 * 34 = 70.
        /// </summary>
        public Index(int index)
        {
            Arcipelago = default;
            Island = index % MAX_ISLANDS_IN_ARCHIPELAGO;
            Archipelago = index / MAX_ISLANDS_IN_ARCHIPELAGO;

            if (!OverIslands(Island)) return;
            Archipelago += 1;
            Island -= MAX_ISLANDS_IN_ARCHIPELAGO;
        }

        public int GetNumber()
        {
            return Island + (Archipelago * MAX_ISLANDS_IN_ARCHIPELAGO);
        }
        
        /// <summary>
        /// The tutorial's running number is -1 + (-1 * 34) = -35, which the number constructor
        /// splits back into (-1, -1), because C# division and remainder keep the sign.
        /// </summary>
        public static Index GetTutorial()
        {
            var result = new Index(-1, -1);
            return result;
        }

        public static bool operator ==(Index x, Index y)
        {
            return x.Archipelago == y.Archipelago && x.Island == y.Island;
        }

        public static bool operator !=(Index x, Index y)
        {
            return !(x == y);
        }

        public bool IsTutorial()
        {
            var result = this == GetTutorial();

            return result;
        }

        /// <summary>
        /// Gives keys such as "2-5"; Title uses an underscore instead, as "2_5".
        /// </summary>
        public string GetUid()
        {
            return $"{Archipelago}-{Island}";
        }

        public override string ToString()
        {
            return GetUid();
        }

        static bool OverIslands(int island)
        {
            return island > MAX_ISLANDS_IN_ARCHIPELAGO - 1;
        }

        /// <summary>
        /// The index of the island a map object stands for: the objects are named by the islands' numbers.
        /// </summary>
        public static Index GetFromGO(GameObject go) => new Index(int.Parse(go.name));

        /// <summary>
        /// The island's title as analytics name it: its archipelago and island.
        /// </summary>
        public string Title => $"{Archipelago}_{Island}";
    }
}
