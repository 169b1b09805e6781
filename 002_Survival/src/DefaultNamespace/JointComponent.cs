/*
 * Component marking a joint: its type, a side vector and an angle.
 */
using Il2CppDummyDll;
using UnityEngine;
namespace DefaultNamespace
{
    public class JointComponent : MonoBehaviour
    {
        public JointType Type;

        public Vector3 Side;

        public Vector3 Angle;
    }
}
