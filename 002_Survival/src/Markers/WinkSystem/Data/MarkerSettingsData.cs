using System;
using System.Collections.Generic;
using Markers.WinkSystem.View;
using UnityEngine;

namespace Markers.WinkSystem.Data
{
    /// <summary>
    /// Marker prefabs and art: the station marker of each station kind, the off and on sprites of
    /// each story marker kind, and the root markers are put under while in the editor.
    /// </summary>
    [CreateAssetMenu(menuName = "Settings/Markers/Marker settings", fileName = nameof(MarkerSettingsData))]
    public class MarkerSettingsData : ScriptableObject
    {
        [SerializeField] private List<AbstaractStationMarker> _stationMarks = new List<AbstaractStationMarker>();
        [SerializeField] private List<MarkContainer> _containerPrefabs = new List<MarkContainer>();
        [SerializeField] private Transform _editorRootView;

        public List<AbstaractStationMarker> StationMarks => _stationMarks;

        public List<MarkContainer> ContainerPrefabs => _containerPrefabs;

        public Transform EditorRootView => _editorRootView;

        /// <summary>
        /// The sprites of one marker kind: index 0 when off, 1 when on.
        /// </summary>
        [Serializable]
        public class MarkContainer
        {
            public string Data;
            public Sprite[] Sprites;

            /// <summary>
            /// The content's background while the marker is on and while it is off.
            /// </summary>
            public Sprite OnBackground;
            public Sprite OffBackground;
        }
    }
}
