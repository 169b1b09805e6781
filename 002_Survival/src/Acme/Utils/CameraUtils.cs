using UnityEngine;

namespace Acme.Utils
{
    /// <summary>
    /// The camera that looks now.
    /// </summary>
    public static class CameraUtils
    {
        public static Camera Current => Camera.main;
    }
}
