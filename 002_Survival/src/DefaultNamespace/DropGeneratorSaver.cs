/*
 * Keeps the saved drop containers of every location under one data-service key. The list is loaded
 * on first use and written back whole after each change. A location is found by its unique string.
 * A container is found either by location plus drop unique, or in any location by session number
 * plus drop unique. Create sets that session number, so the session-based refresh methods only
 * reach containers whose number matches. Separately, drop point lists are held per place unique in
 * memory and never saved.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Acme.Cloud.DataService.Interfaces;
using Survival.Controllers;
using UnityEngine;
using Zenject;

namespace DefaultNamespace {
    public class DropGeneratorSaver {
        /// <summary>
        /// The containers of all locations are stored together as one list under this key, so each
        /// save writes the whole list.
        /// </summary>
        private const string SAVE_KEY = "drop.generator.saver";
        
        private readonly IDataService _dataService;
        /// <summary>
        /// Null until the first Load. After that, the same list is edited in place and handed to
        /// Save.
        /// </summary>
        private List<DropGeneratorSaveValue> _list;
      
        /// <summary>
        /// Finds or adds the location, then replaces any container with the same drop unique, so
        /// one location never holds two containers with the same drop unique. HouseUnique takes the
        /// house object's name, or null when no house is passed.
        /// </summary>
        public DropGeneratorContainerSaveValue Create(string unique, string dropUnique, int sessionUnique, string dropUid, [Optional] GameObject house) {
            Load();
            var location = _list.Find(x => x.Unique == unique);
            if (location == null)
                _list.Add(location = new DropGeneratorSaveValue { Unique = unique, Containers = new List<DropGeneratorContainerSaveValue>() });
            var container = new DropGeneratorContainerSaveValue {
                Unique = dropUnique, Uid = dropUid, SessionUnique = sessionUnique, Items = new List<ItemForAdd>(),
                HouseUnique = house == null ? null : house.name
            };
            location.Containers.RemoveAll(x => x.Unique == dropUnique);
            location.Containers.Add(container);
            Save();
            return container;
        }

        public void Refresh(int sessionUnique, string dropUnique, List<ItemForAdd> items) {
            var container = FindBySession(sessionUnique, dropUnique);
            if (container == null) return;
            container.Items = items;
            Save();
        }
        
        /// <summary>
        /// Unlike Refresh, this finds the container by location and drop unique, whatever its
        /// session number.
        /// </summary>
        public void RefreshItems(string unique, string dropUnique, List<ItemForAdd> items) {
            var container = GetContainer(unique, dropUnique);
            if (container == null) return;
            container.Items = items;
            Save();
        }
        
        public void RefreshOpenParameter(int sessionUnique, string dropUnique, bool containerIsAlreadyOpen) {
            var container = FindBySession(sessionUnique, dropUnique);
            if (container == null) return;
            container.IsAlreadyOpen = containerIsAlreadyOpen;
            Save();
        }
        
        public DropGeneratorContainerSaveValue GetContainer(string unique, string dropUnique) {
            return GetLocationContainers(unique).Find(x => x.Unique == dropUnique);
        }

        public List<DropGeneratorContainerSaveValue> GetLocationContainers(string unique) {
            Load();
            var location = _list.Find(x => x.Unique == unique);
            // An unknown location gets a fresh empty list that is not stored, so anything added to
            // it is not saved.
            return location == null ? new List<DropGeneratorContainerSaveValue>() : location.Containers;
        }
        
        /// <summary>
        /// Changes the stored container in memory without calling Save. The change is written out
        /// the next time another call saves.
        /// </summary>
        public void RefreshSessionUnique(string unique, string dropUnique, int sessionUnique) {
            var container = GetContainer(unique, dropUnique);
            if (container != null)
                container.SessionUnique = sessionUnique;
        }
        
        private void Load() {
            if (_list == null)
                _list = _dataService.Get(SAVE_KEY, new List<DropGeneratorSaveValue>());
        }
        
        private void Save() {
            _dataService.Set(SAVE_KEY, _list);
        }

        public bool Has(string unique) {
            Load();
            return _list.Exists(x => x.Unique == unique);
        }

        public void Remove(string unique) {
            Load();
            _list.RemoveAll(x => x.Unique == unique);
            Save();
        }

        /// <summary>
        /// A drop point is known by its name and place in its location.
        /// </summary>
        public string GetComponentUnique(GameObject component) {
            // Coordinates are rounded to at most two decimals with no trailing zeros. For example,
            // a point named Crate at (1.234, 0, -2.5) gives Crate_1.23_0_-2.5.
            var position = component.transform.localPosition;
            return $"{component.name}_{position.x:0.##}_{position.y:0.##}_{position.z:0.##}";
        }

        /// <summary>
        /// The session number is not saved: only containers made in this session are found by it.
        /// </summary>
        private DropGeneratorContainerSaveValue FindBySession(int sessionUnique, string dropUnique) {
            Load();
            // Scans the locations in list order and returns the first container that matches both
            // values, or null.
            foreach (var location in _list)
                foreach (var container in location.Containers)
                    if (container.SessionUnique == sessionUnique && container.Unique == dropUnique)
                        return container;
            return null;
        } 

        /// <summary>
        /// The drop points a place held when it went, kept by the place's unique for when it comes back.
        /// </summary>
        private readonly Dictionary<string, List<DropGeneratorComponent>> _points = new Dictionary<string, List<DropGeneratorComponent>>();

        /// <summary>
        /// Replaces any list already kept for that unique.
        /// </summary>
        public void Save(string unique, List<DropGeneratorComponent> components) => _points[unique] = components;

        public bool TryGetData(string unique, out List<DropGeneratorComponent> components) => _points.TryGetValue(unique, out components);
    }
}
