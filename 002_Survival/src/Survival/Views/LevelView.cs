using UnityEngine;

namespace Survival.Views
{
    /// <summary>
    /// The root of the level's scenery, moved back under the player when they fall into the water.
    /// </summary>
    public class LevelView : MonoBehaviour
    {
    }
}
