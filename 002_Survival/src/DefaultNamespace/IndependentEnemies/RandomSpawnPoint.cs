using UnityEngine;

namespace DefaultNamespace.IndependentEnemies
{
    /// <summary>
    /// A point where a roaming enemy may appear.
    /// </summary>
    public class RandomSpawnPoint : MonoBehaviour
    {
    }
}
