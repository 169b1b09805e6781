/*
 * A demo MonoBehaviour for a sky and water scene that stores a sun start time, the sky object, a
 * HUD toggle, private manager and water handles, and target transforms. Unity calls Start once
 * before the first frame and OnGUI for immediate-mode GUI events.
 */
using UnityEngine;
namespace Nordarex.SKYMASTER
{
    public class SKYMASTER_DemoV30 : MonoBehaviour
    {
        public float Sun_time_start;
        public GameObject SKYMASTER_OBJ;
        private SkyMasterManager SUNMASTER;
        public bool HUD_ON;
        private bool set_sun_start;
        private float Dome_rot;
        private float Camera_up;
        private float TOD;
        private float SPEED;
        private WaterHeightSM WaterHeightHandle;
        private WaterHandlerSM WaterHandler;
        private int windowsON;
        /// <summary>
        /// Public Transform and GameObject fields are serialized by Unity, so they can be assigned
        /// in the Inspector.
        /// </summary>
        public Transform windowsSpot;
        public Transform underwaterSpot;
        public Transform AtollViewSpot;
        public Transform oceanSpot;
        public Transform boatSpot;
        public Transform boatSpot2;
        public Transform smokeSPOT;
        public GameObject farOceanplane;
        private bool offsetsON;
        private bool colorsON;

        void Start()
        {

        }

        void OnGUI()
        {

        }
    }
}
