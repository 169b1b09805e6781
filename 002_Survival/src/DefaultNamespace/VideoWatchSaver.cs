/*
 * Counts how many videos were watched under each string key, stored as JSON in player prefs and
 * loaded by Initialize, which must run before the other methods. AddWatch and Remove change the
 * list and save it at once, and GetWatchCount reads it, returning 0 for unknown keys.
 * SetWatchedDate also keeps a UTC timestamp per key in its own preference entry.
 */
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class VideoWatchSaver : IInitializable
    {
        private readonly IDataService _dataService;
        private const string SAVE_KEY = "skills.watched.video";
        /// <summary>
        /// Null until Initialize runs Load.
        /// </summary>
        private List<SaveValue> _list;

        public void Initialize()
        {
            Load();
        }

        public int GetWatchCount(string key)
        {
            var value = _list.Find(x => x.Key == key);
            if (value == null)
            {
                return 0;
            }

            return value.WatchCount;
        }
        
        public void AddWatch(string key)
        {
            var value = _list.Find(x => x.Key == key);
            if (value == null)
            {
                _list.Add(new SaveValue {Key = key, WatchCount = 1});
            }
            else
            {
                value.WatchCount++;
            }
            
            Save();
        }
        
        public void Remove(string filter)
        {
            // Matches by substring, so every key that contains filter is removed. FindAll returns
            // a separate list, and the loop walks that list while removing from _list. Nothing is
            // saved when no key matches.
            var value = _list.FindAll(x => x.Key.Contains(filter));
            if (value.Count < 1)
            {
                return;
            }

            foreach (var z in value)
            {
                _list.Remove(z);
            }
            
            Save();
        }

        [System.Serializable]
        private class SaveValue
        {
            public string Key;
            public int WatchCount;
        }

        [System.Serializable]
        private class SaveList
        {
            public List<SaveValue> Items = new List<SaveValue>();
        }

        private void Load()
        {
            if (PlayerPrefsWrapper.HasKey(SAVE_KEY))
            {
                var str = PlayerPrefsWrapper.GetString(SAVE_KEY);
                // A missing key or JSON that parses to null leaves an empty list.
                _list = JsonUtility.FromJson<SaveList>(str)?.Items ?? new List<SaveValue>();
            }
            else
            {
                _list = new List<SaveValue>();
            }
        }

        private void Save()
        {
            var str = JsonUtility.ToJson(new SaveList {Items = _list});
            PlayerPrefsWrapper.SetString(SAVE_KEY, str);
        }

        /// <summary>
        /// Counts a video watched under the key and keeps its date, then runs onSaved.
        /// </summary>
        public void SetWatchedDate(string key, System.Action onSaved)
        {
            // The timestamp goes straight to PlayerPrefs under the key plus ".watched.date" in
            // round-trip "o" format, apart from the JSON list; onSaved runs only after AddWatch
            // has saved.
            PlayerPrefs.SetString(key + ".watched.date", System.DateTime.UtcNow.ToString("o"));
            AddWatch(key);
            onSaved?.Invoke();
        }
    }
}
