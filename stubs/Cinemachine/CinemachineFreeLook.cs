// Stand-in for Unity's Cinemachine package (not served by a registry): the free-look camera rig, whose
// vertical axis value the game resets. Nothing is rendered.
using System;
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineFreeLook : MonoBehaviour
    {
        public AxisState m_YAxis;
    }

    [Serializable]
    public struct AxisState
    {
        public float Value;
    }
}
