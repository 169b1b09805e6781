/*
 * Unity component holding an island's player spawn and view transforms.
 */
using UnityEngine;

namespace Survival.Islands.Data
{
    public class IslandPoints : MonoBehaviour
    {
        public Transform PlayerSpawn;
        public Transform View;
    }
}
