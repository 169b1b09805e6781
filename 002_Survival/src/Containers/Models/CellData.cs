/*
 * A compact serializable snapshot of a slot, storing uid, quantity, durability and the blocked
 * flag under one-letter fields, plus a list wrapper. Snapshots are taken from a live Cell or built
 * from a recipe ingredient.
 */
using System;
using System.Collections.Generic;
using Things.Models;
using UnityEngine;

namespace Containers.Models
{
    [Serializable]
    public class CellData
    {
        public string U;
        public int Q;
        public int D;
        public bool B;

        public CellData CopyFrom(Cell cell)
        {
            // An empty slot stores a null uid, even when an item reference is left over with a
            // quantity of 0.
            U = cell.IsEmpty() ? null : cell.Thing.Uid;
            Q = cell.Quantity;
            D = cell.Durability;
            B = cell.IsBlocked;
            return this;
        }

        public static CellData Create(Cell cell)
        {
            var result = new CellData()
            {
                U = cell.IsEmpty() ? null : cell.Thing.Uid,
                Q = cell.Quantity,
                D = cell.Durability,
                B = cell.IsBlocked
            };
            return result;
        }

        /// <summary>
        /// An ingredient has no condition or lock, so durability is 0 and the blocked flag is
        /// false.
        /// </summary>
        public static CellData Create(Ingredient ingredient)
        {
            return new CellData()
            {
                U = ingredient.Id,
                Q = ingredient.Count,
                D = 0,
                B = false
            };
        }
    }

    [Serializable]
    public class CellsData
    {
        public List<CellData> Cells;

        /// <summary>
        /// Cells is not created here, so it must already be assigned before this is called.
        /// </summary>
        public void AddRange(CellData[] cells)
        {
            Cells.AddRange(cells);
        }
    }
}
