using UnityEngine;

namespace Survival
{
    /// <summary>
    /// The low part of the screen that takes the fishing bobber's touches (made when first asked).
    /// </summary>
    public class LowTouchPanel : MonoBehaviour
    {
        private static LowTouchPanel _instance;

        public static LowTouchPanel Instance =>
            _instance != null ? _instance : _instance = new GameObject(nameof(LowTouchPanel)).AddComponent<LowTouchPanel>();
    }
}
