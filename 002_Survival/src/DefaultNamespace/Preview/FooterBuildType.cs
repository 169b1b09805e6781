using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace.Preview
{
    /// <summary>
    /// The cells, as offsets from its centre, that a piece of each size stands on.
    /// </summary>
    public static class FooterBuildType
    {
        public static readonly Dictionary<Vector3, List<Vector3>> SIZES = new Dictionary<Vector3, List<Vector3>>
        {
            [new Vector3(15F, 7.5F, 15F)] = new List<Vector3> { Vector3.zero },
            [new Vector3(30F, 7.5F, 15F)] = new List<Vector3> { new Vector3(-7.5F, 0, 0), new Vector3(7.5F, 0, 0) },
            [new Vector3(15F, 7.5F, 30F)] = new List<Vector3> { new Vector3(0, 0, -7.5F), new Vector3(0, 0, 7.5F) },
            [new Vector3(30F, 7.5F, 30F)] = new List<Vector3>
            {
                new Vector3(-7.5F, 0, -7.5F), new Vector3(7.5F, 0, -7.5F), new Vector3(-7.5F, 0, 7.5F), new Vector3(7.5F, 0, 7.5F)
            }
        };
    }
}
