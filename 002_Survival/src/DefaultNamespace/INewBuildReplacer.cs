using Il2CppDummyDll;
using UnityEngine;
namespace DefaultNamespace
{
    /// <summary>
    /// Selects and moves placed buildings, with its updates driven through Tick.
    /// </summary>
    public interface INewBuildReplacer
    {
        bool IsSelected();

        GameObject Selected();

        void Start();

        void Stop();

        void StartMove();

        void StopMove();

        void Tick();

        /// <summary>
        /// Moves the placed building to where the preview stands, turned as it is.
        /// </summary>
        void Replace(int instanceId);
    }
}
