using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace;
using UnityEngine;

namespace DataWorkers.Saver
{
    /// <summary>
    /// Keeps the places of the map (the children of the location's view) and saves their names and
    /// positions.
    /// </summary>
    public class PlaceSaver
    {
        private const string SAVE_KEY = "places.on.map";

        private readonly IDataService _dataService;
        private readonly LocationSettings _settings;

        public List<GameObject> Map()
        {
            var view = GameObject.Find(_settings.LocationViewName);
            return view == null ? new List<GameObject>() : view.transform.Transform(t => t.gameObject).ToList();
        }

        /// <summary>
        /// The place leaves the map (its view) before it is destroyed.
        /// </summary>
        public void Delete(GameObject place)
        {
            place.transform.SetParent(null);
        }

        public void Save()
        {
            _dataService.Set(SAVE_KEY, Map().Select(x => new PlaceSaveValue { Name = x.name, Position = x.transform.localPosition }).ToList());
        }

        public List<PlaceSaveValue> Load()
        {
            return _dataService.Get(SAVE_KEY, new List<PlaceSaveValue>());
        }

        public void Clear()
        {
            _dataService.Set(SAVE_KEY, new List<PlaceSaveValue>());
        }

        [Serializable]
        public class PlaceSaveValue
        {
            public string Name;
            public Vector3 Position;
        }
    }
}
