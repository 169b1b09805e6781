/*
 * Unity component that holds inspector-assigned references to sky, water and camera-placement
 * objects for a demo scene; its Start and OnGUI callbacks have empty bodies, so it runs no logic
 * of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Nordarex.SKYMASTER
{
    public class SKYMASTER_DemoV31_FREEFALL : MonoBehaviour
    {
        public GameObject DepthCue1;
        public GameObject DepthCue2;

        public float Sun_time_start;
        public GameObject SKYMASTER_OBJ;
        SkyMasterManager SUNMASTER;
        public bool HUD_ON;
        private bool set_sun_start;
        private float Dome_rot;
        private float Camera_up;
        private float TOD;
        private float SPEED;
        WaterHeightSM WaterHeightHandle;
        WaterHandlerSM WaterHandler;
        int windowsON = 0;
        /// <summary>
        /// Scene positions exposed in the Unity inspector; as public Transform fields, Unity saves
        /// them with the scene.
        /// </summary>
        public Transform windowsSpot, underwaterSpot, AtollViewSpot, oceanSpot, boatSpot, boatSpot2, smokeSPOT;
        public GameObject farOceanplane;
        bool offsetsON;
        bool colorsON;
        private void Start()
        {
        }
        void OnGUI() { 
        }
    }
}
