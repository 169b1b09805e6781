using System.Collections.Generic;
using DefaultNamespace.Survival.Islands;
using UnityEngine;

namespace Survival.Islands
{
    /// <summary>
    /// An island's atmosphere: the trash lying on it.
    /// </summary>
    public class IslandAtmosphere : MonoBehaviour
    {
        public List<TrashForIsland> Trash = new List<TrashForIsland>();
    }
}
