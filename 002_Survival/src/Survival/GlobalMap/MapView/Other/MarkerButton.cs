/*
 * Marker on the map that carries an island index, read by PathMaker when it collects island
 * points, and can be shown or hidden.
 */
namespace Survival.GlobalMap.MapView.Other {
    using Islands;
    using UnityEngine;

    public class MarkerButton : MonoBehaviour {
        [SerializeField] private Islands.Data.Index _index;

        public Islands.Data.Index GetIndex() {
            return _index;
        }

        public void Visible(bool on) {
            gameObject.SetActive(on);
        }
    }
}
