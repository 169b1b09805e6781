/*
 * Config asset for player statuses and respawns. It holds the status settings plus free and paid
 * respawn entries, each giving health, hunger, thirst and a dublon cost for one respawn type.
 */
using System;
using Survival;
using Survival.Scales.Statuses;
using UnityEngine;

namespace Survival.Models
{
    [CreateAssetMenu(fileName = "Statuses", menuName = "Configs/Statuses")]
    public class StatusesSettings : ScriptableObject
    {
        [SerializeField] private Status.Settings[] _settings;
        [SerializeField] private Respawn[] _respawns;
        [SerializeField] private Respawn[] _paidRespawns;
        
        public Status.Settings[] Settings => _settings;
        public Respawn[] RespawnsSettings => _respawns;
        
        /// <summary>
        /// Searches only the free respawns and returns null when no entry has that type. With
        /// duplicate types, the first entry wins.
        /// </summary>
        public Respawn GetRespawn(Save.RespawnType type)
        {
            return Array.Find(_respawns, x => x.Type == type);
        }

        [Serializable]
        public class Respawn
        {
            public Save.RespawnType Type;
            public float Health;
            public int Hunger;
            public int Thirst;
            public int DublonCost;
        }

        /// <summary>
        /// How the player comes back after dying.
        /// </summary>
        public Save.RespawnType RespawnType;
    }
}
