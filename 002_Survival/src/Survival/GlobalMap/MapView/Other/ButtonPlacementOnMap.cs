/*
 * Component holding a serialized button placement value for a map object, returned unchanged by
 * GetPlasement.
 */
namespace Survival.GlobalMap.MapView.Other {
    using Survival.GlobalMap.Data;
    using UnityEngine;

    public class ButtonPlacementOnMap : MonoBehaviour {
        [SerializeField] private ButtonPlacement _placement;

        public ButtonPlacement GetPlasement() {
            return _placement;
        }
    }
}
