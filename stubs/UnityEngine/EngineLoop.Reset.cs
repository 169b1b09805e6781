// Stand-in for Unity's player loop (Unity engine): a fresh start of the engine, as a new run of the
// player, for tests that each start the game (the engine's state is process-wide).
using System.Linq;

namespace UnityEngine
{
    public static partial class EngineLoop
    {
        /// <summary>Destroys every object, those kept across scenes too, drops pending starts and timed calls, lets
        /// time run again and loads the shipped data afresh.</summary>
        public static void Reset()
        {
            foreach (var go in SceneObjects().Where(g => g.transform.parent == null))
                Object.Destroy(go);
            ToStart.Clear();
            Timers.Clear();
            Time.timeScale = 1f;
            Placeholders.Unload();
        }
    }
}
