/*
 * Keeps a building's sections in lists grouped under integer keys, holds a coordinate helper, and
 * keeps a list of callbacks that take a Section, which callers add with Listen and drop with
 * Unlisten.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Construct.Model {
    public class Building {
        private readonly Coordinates _coordinates;
        private Dictionary<int, List<Section>> _sections;
        private readonly List<Action<Section>> _listeners;

        public void Add(Section section) { }
        /// <summary>
        /// With one argument, Add binds to the void overload above, since C# prefers a candidate
        /// that needs no default parameter value; this one is reached only by also passing notify.
        /// </summary>
        public Section Add(Section section, bool notify = false) => default;
        public void Listen(Action<Section> onAdd) { }
        public void Unlisten(Action<Section> onAdd) { }
        private void Fire(Section section) { }
        public bool IsEmpty(Vector3 position, Air orientation) => default;
        public bool IsEmpty(Vector3 position) => default;
        public bool IsGroundConnected(Location local, Air orientation) => default;
        public bool IsEmpty(SectionChild child, out Section section) {
            section = null;
            return default;
        }
        public void DebugConstructions() { }
        public List<Section> GetSectionsByAir(Air air) => default;
        public List<Section> GetSections() => default;
        public void Remove(Section section) { }
        public void RemoveAll() { }
    }
}
