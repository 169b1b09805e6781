using Il2CppDummyDll;
using UnityEngine;
namespace DefaultNamespace
{
    /// <summary>
    /// Scene component with string Unique and Group fields.
    /// </summary>
    public class DropGeneratorComponent : MonoBehaviour
    {
        public string Unique;
        public string Group;

        /// <summary>
        /// The height of the ground under the point, or -1 where there is none.
        /// </summary>
        public static float GetPlace(Vector3 position) =>
            Physics.Raycast(new Vector3(position.x, 300f, position.z), Vector3.down, out var hit, 1000f) ? hit.point.y : -1f;
    }
}
