using System;
using System.Text.RegularExpressions;
using DefaultNamespace.Places.NewPlaces.Data;
using UnityEngine;
using Zenject;
using Random = UnityEngine.Random;

namespace DefaultNamespace.Helpers
{
    /// <summary>
    /// Loads a stored layout, builds it over several frames, and reports a side when done.
    /// </summary>
    public class InstantiateFromJson
    {
        [Inject] private readonly InstantiateForLocationProps _instantiate;

        private Action<SideType, float> _onComplete;
        private ListTransformJson _list;

        public void Instantiate(string name, Transform place, Action<SideType, float> onComplete)
        {
            _onComplete = onComplete;
            var text = LoadJson(name);
            _list = JsonUtility.FromJson<ListTransformJson>(text);
            _instantiate.Start(_list.list, place, OnComplete);
        }

        private void OnComplete()
        {
            // Top or Bottom with even odds, always with offset 0.
            if (Random.value < 0.5f)
                _onComplete?.Invoke(SideType.Top, 0f);
            else
                _onComplete?.Invoke(SideType.Bottom, 0f);
        }

        private string LoadJson(string name)
        {
            // The resource name is the given name plus "Json". Commas between digits go back to
            // dots for invariant parsing; the commas between fields stay. A missing asset throws on .text.
            return Regex.Replace(Resources.Load<TextAsset>("GenerateJson/" + name + "Json").text, @"(\d),(\d)", "$1.$2");
        }
    }
}
