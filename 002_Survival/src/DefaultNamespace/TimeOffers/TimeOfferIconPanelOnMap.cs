/*
 * Map component exposing the Transform under which offer buttons go.
 */
using UnityEngine;

namespace DefaultNamespace.TimeOffers
{
    public class TimeOfferIconPanelOnMap : MonoBehaviour
    {
        public Transform PlaceForButtons;
    }
}
