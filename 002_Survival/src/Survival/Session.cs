using Acme.Cloud.DataService.Interfaces;
using Survival.Models;
using UnityEngine;

namespace Survival
{
    /// <summary>
    /// The running game's player, raft and simple storage, as the pickables reach them.
    /// </summary>
    public static class Session
    {
        public static PlayerStatus Player { get; set; }

        public static Component Boat { get; set; }

        public static IDataService SimpleStorage { get; set; }
    }
}
