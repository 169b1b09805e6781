using System;
using System.Collections.Generic;
using UnityEngine;

namespace EnvironmentMobile
{
    /// <summary>
    /// CreateAssetMenu adds this asset under Create, ScriptableObject, MobileEnv in the editor's
    /// Assets menu.
    /// </summary>
    [CreateAssetMenu(fileName = "new Data", menuName = "ScriptableObject/MobileEnv/Create Mobile Data", order = 51)]
    public class EnvironmentMobileData : ScriptableObject
    {
        public float SpawnRange;
        public float DestroyRange;
        /// <summary>
        /// Public despite the underscore prefix, so Unity serializes and shows it.
        /// </summary>
        public List<EnvironmentMobileDataValue> _data;
    }
    
    [Serializable]
    public class EnvironmentMobileDataValue
    {
        public string Uid;
        public string Type;
        public GameObject Prefab;
        public float Speed;
        public float Cooldown;
        public float Distance;
        public float Lifetime;
        public bool  UsePhysics;
    }
}
