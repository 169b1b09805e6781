/*
 * Persists characteristics as one JSON string under a single data service key. Save copies each
 * characteristic's name, value and min/max into Data records, wraps them in a Saver and serializes
 * it with JsonUtility. Load reads that key back into the same array.
 */
using Survival.Helpers;
using Range = Survival.Helpers.Range;
using Survival.Scales.Interfaces;
using System;
using System.Collections.Generic;
using UnityEngine;
using Acme.Cloud.DataService.Interfaces;

namespace Survival.Scales
{
    public class CharacteristicSaveLoad
    {
        [Serializable]
        public class Data
        {
            public string Uid;
            public int Value;
            public Range Range;
        }
        /// <summary>
        /// Wrapper object, because JsonUtility serializes objects but not a top-level array.
        /// </summary>
        [Serializable]
        private class Saver
        {
            public Data[] Datas;
        }

        private readonly IDataService _dataService;
        private string _saveKey = "Characteristics";

        public void Save(Dictionary<string, ICharacteristic> _data)
        {
            Saver saver = new Saver() 
            { 
                Datas = DicToList(_data) 
            };
            string saverJson = JsonUtility.ToJson(saver);
            _dataService.SaveObject(_saveKey, saverJson);
        }

        public Data[] Load()
        {
            // Null when nothing was saved yet.
            var json = _dataService.GetObject(_saveKey, null);
            // A missing key gives null here and from Load, so callers must handle the case where
            // nothing was saved.
            var loader = json == null ? null : JsonUtility.FromJson(json, typeof(Saver)) as Saver;
            return loader?.Datas;
        }

        private Data[] DicToList(Dictionary<string, ICharacteristic> datas)
        {
            List<Data> list = new List<Data>();
            foreach (var data in datas)
            {
                // Uid is taken from the characteristic's Name, not from the dictionary key, so
                // loaded records match on Name. Their order follows the dictionary's enumeration.
                var send_data = new Data()
                {
                    Uid = data.Value.Name,
                    Value = data.Value.Value,
                    Range = new Range { Min = data.Value.Min, Max = data.Value.Max }
                };
                list.Add(send_data);
            }

            return list.ToArray();
        }
    }
}
