/*
 * Stores bed objects in the data service under one fixed key, as a serializable list of uid,
 * position and hit count. Save overwrites the whole list each time; Load maps it back into fabric
 * values whose scene object is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using Zenject;
using UnityEngine;
using Survival.Islands;

namespace DefaultNamespace
{
    public class GardenbedSaver
    {
        /// <summary>
        /// Wrapper that is stored under the key; it holds the list of saved entries.
        /// </summary>
        [Serializable]
        private class Field
        {
            public List<SaveValue> Objs;

            public List<GardenbedFabric.Value> GetValues()
            {
                return Objs.Select(x => new GardenbedFabric.Value()
                {
                    Uid = x.Uid,
                    BlowCount = x.BlowCount,
                    Position = x.Pos,
                    Object = null
                }).ToList();
            }

            public void SetValues(List<GardenbedFabric.Value> values, Vector3 shift)
            {
                
            }
        }
        
        [Serializable]
        private class SaveValue
        {
            public Vector3 Pos;
            public string Uid;
            public int BlowCount;
        }

        private const string SAVE_KEY = "gardenbed.saver";
        
        [Inject] private readonly IDataService _dataService;
        [Inject] private readonly FlyView _flyView;
            
        public List<GardenbedFabric.Value> Load()
        {
            // Passes a Field with an empty list as the second argument of the lookup, then reads
            // its Objs.
            List<SaveValue> values = _dataService.Get(SAVE_KEY, new Field() {Objs = new List<SaveValue>()}).Objs;
            
            return values.Select(x => new GardenbedFabric.Value()
            {
                Uid = x.Uid,
                BlowCount = x.BlowCount,
                Position = x.Pos,
                Object = null
            }).ToList();
        }

        /// <summary>
        /// Every entry is written, including armed ones with BlowCount 10, and an empty list stores
        /// an empty field.
        /// </summary>
        public void Save(List<GardenbedFabric.Value> objects)
        {
            var field = new Field()
            {
                Objs = objects.Select(x => new SaveValue()
                {
                    Uid = x.Uid,
                    Pos = x.Position,
                    BlowCount = x.BlowCount
                }).ToList()
            };
            
            _dataService.Set(SAVE_KEY, field);
        }
    }
}
