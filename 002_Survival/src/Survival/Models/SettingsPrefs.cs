/*
 * A Zenject installer asset that maps pref class names to keys. Installing binds the asset and
 * copies its keys into a static array. GetKey reads that array, and loads the "Settings" resource
 * itself if no install has run yet.
 */
using System.Linq;
using UnityEngine;
using Zenject;

namespace Survival.Models
{
    [CreateAssetMenu]
    public class SettingsPrefs : ScriptableObjectInstaller<SettingsPrefs>
    {
        [System.Serializable]
        public class PrefKey
        {
            public string Pref;
            public string Key;
        }

        [SerializeField] private PrefKey[] _keys;
        private static PrefKey[] _keysStatic;

        public override void InstallBindings()
        {
            Container.BindInstance(this);
            _keysStatic = _keys;
        }

        public static string GetKey(string prefClass)
        {
            if (_keysStatic == null)
                _keysStatic = Resources.Load<SettingsPrefs>("Settings")._keys;

            // First throws if no entry has that pref; when there are duplicates, the earliest
            // entry wins.
            return _keysStatic.First(k => k.Pref == prefClass).Key;
        }

        public void SortPrefs()
        {
            _keys = _keys.OrderBy(k => k.Pref).ToArray();
        }
    }
}
