/*
 * Groups a hint's root object, its MarkerHintComponent and its name.
 */
using InteractableInterface.StandartView;
using UnityEngine;

namespace Markers.WinkSystem
{
    public class MarkerHint
    {
        public GameObject Root;

        public MarkerHintComponent Hint;

        public string Name;
    }
}
