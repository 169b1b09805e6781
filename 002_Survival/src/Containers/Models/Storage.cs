/*
 * Serializable container of slots that supports lookup by item kind, clearing, shrinking and
 * manual change notification. Callers register callbacks with Listen, and those callbacks run only
 * when Fire is called. Nothing in the container fires by itself.
 */
using System;
using System.Collections.Generic;
using Things.Enums;
using Things.Models;
using UnityEngine;

namespace Containers.Models
{
    [Serializable]
    public partial class Storage : IStorage
    {
        private readonly string _saveKey;
        private readonly List<Action> _listeners;
        [Serializable]
        public partial class Settings : StorageJson
        {
            public string Uid;
            public int Size;
            public bool Resizable;
            public int UnblockedCells;

            public Settings()
            {
            }

            /// <summary>
            /// Settings of size slots, e.g. the belt's 3, under the given uid.
            /// </summary>
            public Settings(string uid, int size)
            {
                Uid = uid;
                Size = size;
            }
        }

        public string Uid { get; set; }
        public bool Resizable { get; private set; }
        public Cell[] Cells { get; private set; }
        /// <summary>
        /// The first slot always counts as the selected one.
        /// </summary>
        public Cell Selected => Cells[0];
        public int Length => Cells.Length;

        public void Resize(int size)
        {
            // Clamping to the current length means the array can only shrink: with 5 slots,
            // Resize(8) keeps 5 and Resize(3) keeps the first three.
            size = Mathf.Clamp(size, 0, Cells.Length);
            Cell[] cells = new Cell[size];
            for (int i = 0; i < size; ++i)
                cells[i] = Cells[i];
            Cells = cells;
        }

        public void ResizeOnDelta(int delta)
        {
            // A positive delta cannot add slots, because Resize clamps to the current length.
            Resize(Cells.Length + delta);
        }

        /// <summary>
        /// Returns the first slot holding that kind, or null when none does.
        /// </summary>
        public Cell Find(ThingType kind)
        {
            for (int i = 0; i < Cells.Length; ++i)
                if (Cells[i].Contains(kind))
                    return Cells[i];
            return null;
        }

        public void Clear(bool hardReset = false)
        {
            // A hard reset replaces each slot with a new Cell, dropping stack size, durability,
            // the blocked flag and any job. Code still holding an old Cell keeps the old object. A
            // soft reset only empties each slot in place.
            if (hardReset)
                for (int i = 0; i < Cells.Length; ++i)
                    Cells[i] = new Cell();
            else
                for (int i = 0; i < Cells.Length; ++i)
                    Cells[i].Reset();
        }

        public void ClearAfterCells(int after)
        {
            // An after value at or past Length clears nothing.
            for (int i = after; i < Cells.Length; i++)
                Cells[i].Reset();
        }

        /// <summary>
        /// Sums the quantities of the first amountCells slots, whether filled or not, skipping
        /// empty ones. A count above Length throws.
        /// </summary>
        public int GetItemsQuantityInFirstFilledCells(int amountCells)
        {
            var count = 0;
            for (int i = 0; i < amountCells; i++)
            {
                if (!Cells[i].IsEmpty())
                    count += Cells[i].Quantity;
            }

            return count;
        }

        public void Listen(Action callback)
        {
            _listeners.Add(callback);
        }

        public void Unlisten(Action callback)
        {
            _listeners.Remove(callback);
        }

        public void Fire()
        {
            // Count is read on every pass, so a listener added during Fire runs in the same pass.
            // Null entries are skipped.
            for (int i = 0; i < _listeners.Count; ++i)
                _listeners[i]?.Invoke();
        }

        public string[] Keys { get; set; }
    }
}
