using UnityEngine;

namespace Survival.GlobalMap.MapView.MapPin.Data
{
    /// <summary>
    /// A pin's prefab and the object its copies are made under.
    /// </summary>
    public class PinUIData
    {
        public GameObject Prefab;
        public Transform Root;
    }
}
