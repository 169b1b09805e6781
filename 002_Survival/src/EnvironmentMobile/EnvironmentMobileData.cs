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

        /// <summary>
        /// Whether the moving environment is made at all.
        /// </summary>
        public bool IsEnable = true;

        /// <summary>
        /// How far below a spawn point the ground may lie.
        /// </summary>
        public float MaxRayDistance;

        /// <summary>
        /// The values made in a scene of that type.
        /// </summary>
        public List<EnvironmentMobileDataValue> GetValues(string sceneType) => _data.FindAll(x => x.Type == sceneType);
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
        /// <summary>
        /// A value left out of the generation.
        /// </summary>
        public bool Ignore;
        /// <summary>
        /// Tries at a place for each batch, its scale, and the seconds between batches (drawn between
        /// the two).
        /// </summary>
        public int Count;
        public float Scale = 1f;
        public float TimeMin;
        public float TimeMax;

        /// <summary>
        /// The key of the value's pool.
        /// </summary>
        public string HashId => Uid;
    }
}
