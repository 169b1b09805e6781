/*
 * Serializable entry for one enemy kind on an island, holding Min, Max and Chance values set in
 * the inspector; its Uid reads the hidden Header string.
 */
using System;
using UnityEngine;

namespace Survival.Islands.Data.Enemies
{
    [Serializable]
    public class EnemyOnIsland
    {
        public string Uid
        {
            get
            {
                return Header;
            }
        }

        public int GetCount()
        {
            return 0;
        }

        public EnemyOnIsland Clone()
        {
            return default(EnemyOnIsland);
        }

        [HideInInspector]
        public string Header;

        public int Min;

        public int Max;

        public int Chance;
    }
}
