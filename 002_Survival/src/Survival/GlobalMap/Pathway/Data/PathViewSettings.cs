/*
 * Asset holding line styles per path type; the map installer binds it both as itself and as a
 * control window.
 */
namespace Survival.GlobalMap.Pathway.Data {
    using System.Collections.Generic;
    using UnityEngine;

    [CreateAssetMenu(fileName = "PathSettings", menuName = "Data/PathSettings", order = 0)]
    public class PathViewSettings : ScriptableObject, MapView.IControlWindow {
        [SerializeField] private List<PathViewSettingsData> _data;

        public PathViewSettingsData GetViewSetting(PathType type) {
            // With no matching type, List.Find returns the default value.
            return _data.Find(d => d.Type == type);
        }
    }
}
