/*
 * Serializable records of what the player dropped. DropFromPlayerData holds a list of
 * DropFromPlayerValue entries. Each entry has an id, a uid, a world position and rotation, a map
 * point, items and a creation time.
 */
using System;
using System.Collections.Generic;
using Survival.Controllers;
using Survival.GlobalMap.Data;
using UnityEngine;

namespace DefaultNamespace.Survival.GameOver.DropFromPlayer
{
    [Serializable]
    public class DropFromPlayerData
    {
        public List<DropFromPlayerValue> Drops;
    }
    
    [Serializable]
    public class DropFromPlayerValue
    {
        public int      Id;
        public Vector3  Position;
        public MapPoint Point;
        public List<ItemForAdd> Items;
        public long     TimeCreate;
        public string   Uid;
        public Quaternion Rotation;

        public DropFromPlayerValue()
        {
        }

        /// <summary>
        /// Fills every field except Point, which keeps its default. The list reference is stored as
        /// given, so later changes to that list show here.
        /// </summary>
        public DropFromPlayerValue(string uid, int id, List<ItemForAdd> items, Vector3 position, Quaternion rotation, long timeCreate)
        {
            Uid = uid;
            Id = id;
            Items = items;
            Position = position;
            Rotation = rotation;
            TimeCreate = timeCreate;
        }
    }
}
