using UnityEngine;

namespace Nordarex.SKYMASTER
{
    /// <summary>
    /// Drives the water shader: whether its colour and offset layers are on, and a reset that
    /// puts the shader back to its starting state.
    /// </summary>
    public class WaterHandlerSM : MonoBehaviour
    {
        public bool COLORS_ON = true;
        public bool OFFSETS_ON = true;

        /// <summary>
        /// Turns both layers back on.
        /// </summary>
        public void SetResetWaterShader()
        {
            COLORS_ON = true;
            OFFSETS_ON = true;
        }
    }
}
