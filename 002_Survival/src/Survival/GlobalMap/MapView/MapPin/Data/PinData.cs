/*
 * Describes a map pin: its kind, two click callbacks, the transform it marks and whether it is in
 * the scene.
 */
using System;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapPin.Data
{
    public class PinData
    {
        public PinType Type;
        public Action OnClick;
        public Action OnClickInScreen;
        public Transform Point;
        public bool InScene;
    }

    public enum PinType
    {
        Home, Player
    }
}
