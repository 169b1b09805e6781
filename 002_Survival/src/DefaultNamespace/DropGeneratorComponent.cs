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
    }
}
