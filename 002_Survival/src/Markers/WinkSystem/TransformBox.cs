using System;
using UnityEngine;

namespace Markers.WinkSystem
{
    /// <summary>
    /// A highlight that turns about what it is put on (found by a ray or by its mesh), at an offset.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TransformBox : Attribute
    {
        public readonly EState Method;
        public readonly Vector3 offset;

        public TransformBox(EState method, float x = 0, float y = 0, float z = 0)
        {
            Method = method;
            offset = new Vector3(x, y, z);
        }
    }

    public enum EState
    {
        Ray,
        HaveMesh
    }
}
