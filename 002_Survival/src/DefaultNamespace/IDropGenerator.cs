using Il2CppDummyDll;
using UnityEngine;
namespace DefaultNamespace
{
    /// <summary>
    /// Both members take a GameObject together with its unique key.
    /// </summary>
    public interface IDropGenerator
    {
        void Generate(GameObject go, string unique);

        void Destroy(GameObject go, string unique);
    }
}
