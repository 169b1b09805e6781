/*
 * One environment piece: its prefab name, position, a single scale and angle, and its scene
 * GameObject.
 */
using System;
using UnityEngine;


namespace DefaultNamespace.Environment
{
    [Serializable]
    public class EnvironmentValue
    {
        public string PrefabName;
        public Vector3 Position;
        public float Scale;
        public GameObject Object;
        public float Angle;
    }
}
