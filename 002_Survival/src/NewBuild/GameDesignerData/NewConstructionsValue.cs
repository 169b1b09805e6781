using System;
using System.Collections.Generic;
using Things.Models;
using UnityEngine;

namespace NewBuild.GameDesignerData
{
    /// <summary>
    /// Serializable so designers can set Uid, Type and Size for each construction.
    /// </summary>
    [Serializable]
    public class NewConstructionsValue
    {
        public string Uid; // 0x10

        public NewConstructionTypes Type;

        public Vector3 Size;

        /// <summary>
        /// How many may stand at once; 0 for no limit.
        /// </summary>
        public int Limit;

        public string Name;
        public int Price;
        public bool AsActiveMoneyBonusBuilding;
        public List<Ingredient> NeedResources;
        public string Place1;
        public string Place2;
        public string Place3;
        public string Place1MovableItem;
        public string Place2MovableItem;
        public string Place3MovableItem;
        public string ImageName;
        public bool IgnoreSmoothDecreasingScale;
        public int SlotForEnableBelt;

        /// <summary>
        /// The start building: built at the player's side, from which side of the player (Builder:
        /// south, east, north or west) and whether the player is turned, whether it is an
        /// ordinary building, and the height correction of its preview.
        /// </summary>
        public bool PlayerSide;
        public string Builder;
        public bool RotatedPlayer;
        public bool Ordinary;
        public float Correction;

        public NewConstructionsValue()
        {
        }

        public NewConstructionsValue(string uid, string name, int price, bool asActiveMoneyBonusBuilding,
            List<Ingredient> needResources, string place1, string place2, string place3, string place1MovableItem,
            string place2MovableItem, string place3MovableItem, string imageName, bool ignoreSmoothDecreasingScale,
            int slotForEnableBelt)
        {
            Uid = uid;
            Name = name;
            Price = price;
            AsActiveMoneyBonusBuilding = asActiveMoneyBonusBuilding;
            NeedResources = needResources;
            Place1 = place1;
            Place2 = place2;
            Place3 = place3;
            Place1MovableItem = place1MovableItem;
            Place2MovableItem = place2MovableItem;
            Place3MovableItem = place3MovableItem;
            ImageName = imageName;
            IgnoreSmoothDecreasingScale = ignoreSmoothDecreasingScale;
            SlotForEnableBelt = slotForEnableBelt;
        }

        /// <summary>
        /// The grid cells a hit point is divided into, per axis.
        /// </summary>
        public float nodeSize;

        /// <summary>
        /// The piece's width (a quarter of it is the corner offset) and height.
        /// </summary>
        public float scale;

        /// <summary>
        /// The uid of the construction whose body is built first, before this one at the same place (a pillar's).
        /// </summary>
        public string MinBuilder;
    }
}
