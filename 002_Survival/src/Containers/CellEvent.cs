using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Containers.Controllers;
using Containers.Models;

namespace Containers
{
    /// <summary>
    /// The listeners of a storage's cells (told the place and the storage), kept beside the storage, with
    /// its filter.
    /// </summary>
    public class CellEvent
    {
        private readonly List<Action<int, IStorage>> _listeners = new List<Action<int, IStorage>>();

        public void Register(Action<int, IStorage> listener) => _listeners.Add(listener);

        public void Unregister(Action<int, IStorage> listener) => _listeners.Remove(listener);

        public class Events
        {
            public readonly CellEvent Click = new CellEvent();
            public readonly CellEvent DragDrop = new CellEvent();
            public Func<Cell, int, CellContainer, bool> Filter;
        }

        private static readonly ConditionalWeakTable<IStorage, Events> Storages = new ConditionalWeakTable<IStorage, Events>();

        public static Events Of(IStorage storage) => Storages.GetOrCreateValue(storage);
    }
}
