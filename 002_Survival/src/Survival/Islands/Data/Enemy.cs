/*
 * Serializable enemy entry with a uid and a manager type. UniqueUid is runtime-only, neither
 * serialized nor shown in the inspector.
 */
using System;
using Survival.Ai.Enemy.Models;
using UnityEngine;

namespace Survival.Islands.Data
{
    [Serializable]
    public class Enemy
    {
        public string Uid;
        public TypeManager Type;

        [NonSerialized] [HideInInspector] public string UniqueUid;
    }
}
