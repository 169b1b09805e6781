using System.Collections.Generic;
using UnityEngine;

namespace Markers.WinkSystem
{
    /// <summary>
    /// The markers placed in the scene: each registered target with its marker type and place,
    /// and the actions its markers answer (a click, hanging out). Markers registered to be saved
    /// are kept, and SpawnFromSaved places them again once the scene's data has changed; those
    /// whose target is gone drop out.
    /// </summary>
    public class SceneMarkerSystem
    {
        private class SceneMarker
        {
            public Transform Target;
            public MarkerType Type;
            public Vector3 Position;
        }

        private readonly List<SceneMarker> _markers = new List<SceneMarker>();
        private readonly List<SceneMarker> _saved = new List<SceneMarker>();
        private readonly Dictionary<GameObject, List<MarkerAction>> _actions = new Dictionary<GameObject, List<MarkerAction>>();

        public void RegisterMarker(Transform target, MarkerType type, Vector3 position, bool save)
        {
            var marker = new SceneMarker { Target = target, Type = type, Position = position };
            _markers.Add(marker);
            if (save)
                _saved.Add(marker);
        }

        public void RegisterAction(GameObject target, MarkerAction action)
        {
            if (!_actions.TryGetValue(target, out var actions))
            {
                actions = new List<MarkerAction>();
                _actions[target] = actions;
            }

            actions.Add(action);
        }

        public void SpawnFromSaved()
        {
            _markers.RemoveAll(marker => marker.Target == null);
            _saved.RemoveAll(marker => marker.Target == null);
            foreach (var marker in _saved)
            {
                if (!_markers.Contains(marker))
                    _markers.Add(marker);
            }
        }
    }
}
