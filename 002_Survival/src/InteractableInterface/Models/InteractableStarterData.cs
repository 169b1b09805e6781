/*
 * Holds an inspector-edited list of entries, each pairing a start key and an end key with a
 * selector path, and looks up that path by either key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace InteractableInterface.Models
{
    [CreateAssetMenu]
    public class InteractableStarterData : ScriptableObject
    {
        [SerializeField] private List<InteractableValue> _data;

        [Serializable]
        private class InteractableValue
        {
            public string StartKey;
            public string EndKey;
            public string SelectorPath;
        }


        /// <summary>
        /// Returns the path of the first entry whose StartKey equals the key, and expects such an
        /// entry to exist.
        /// </summary>
        public string GetPathForStart(string startKey)
        {
            return _data.Find(x => x.StartKey.Equals(startKey)).SelectorPath;
        }

        public string GetPathForEnd(string endKey)
        {
            return _data.Find(x => x.EndKey.Equals(endKey)).SelectorPath;
        }
    }
}
