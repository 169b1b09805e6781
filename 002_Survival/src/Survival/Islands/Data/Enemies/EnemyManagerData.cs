/*
 * Serializable pairing of an enemy uid with its manager type.
 */
using System;
using Survival.Ai.Enemy.Models;

namespace Survival.Islands.Data.Enemies
{
    [Serializable]
    public class EnemyManagerData
    {
        public string Uid;
        public TypeManager Manager;
    }
}
