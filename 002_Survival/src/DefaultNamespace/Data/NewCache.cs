using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace.Data
{
    /// <summary>
    /// The placed constructions of the scene, by their game object.
    /// </summary>
    public static class NewCache
    {
        public static readonly Dictionary<GameObject, NewBuildValue> AllNewBuilds = new Dictionary<GameObject, NewBuildValue>();
    }
}
