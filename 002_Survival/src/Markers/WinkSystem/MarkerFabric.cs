using System;
using System.Collections.Generic;
using Markers.WinkSystem.View;
using UnityEngine;

namespace Markers.WinkSystem
{
    /// <summary>
    /// Puts a highlight over a target's renderers: the highlight copies the mesh of its targets,
    /// and the target's renderers are the ones a tap is taken on.
    /// </summary>
    public class MarkerFabric
    {
        private readonly WinkPref _pref;
        private readonly Action _onClick;
        private readonly List<Renderer> _subscribed = new List<Renderer>();

        public readonly Winks Data = new Winks();

        public MarkerFabric(WinkPref pref, bool isEditor, Action onClick)
        {
            _pref = pref;
            _onClick = onClick;
        }

        public void SetSubscribe(IEnumerable<Renderer> renderers)
        {
            foreach (var renderer in renderers)
                if (renderer != null)
                    _subscribed.Add(renderer);
        }

        /// <summary>
        /// The highlight takes the target's mesh.
        /// </summary>
        public void SetTarget(Renderer render)
        {
            var filter = render.GetComponent<MeshFilter>();
            if (filter != null)
                _pref.Mesh = filter.sharedMesh;
        }

        /// <summary>
        /// The highlight becomes one of the winker's winks, shown and destroyed with them; a tap
        /// on the target runs the click.
        /// </summary>
        public void Construct(Winker winker)
        {
            winker.Winks.Add(_pref.gameObject);
            if (_onClick != null)
                foreach (var renderer in _subscribed)
                    renderer.gameObject.GetOrAddComponent<ClickTarget>().OnClick = _onClick;
        }

        /// <summary>
        /// Runs the click of a tapped target.
        /// </summary>
        public class ClickTarget : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
        {
            public Action OnClick;

            public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData) => OnClick?.Invoke();
        }
    }
}
