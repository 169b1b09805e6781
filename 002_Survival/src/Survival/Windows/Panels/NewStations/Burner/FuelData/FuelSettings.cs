/*
 * Burner fuel configuration asset: a maximum and a table mapping item uids to burn times.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Survival.Models;
using UnityEngine;

namespace Survival.Windows.Panels.NewStations.Burner.FuelData
{
    [CreateAssetMenu(fileName = "FuelSettings", menuName = "ScriptableObjects/Survival/Stations/FuelSettings")]
    public class FuelSettings : DownloadableScriptableObject
    {
        [SerializeField]
        private int _max;
        [SerializeField]
        private List<FuelValue> _res;
        

        public int GetMax() => _max;

        /// <summary>
        /// The thing the burner takes as fuel.
        /// </summary>
        [SerializeField]
        private string _uid;

        public string Uid => _uid;
        
        /// <summary>
        /// The first entry whose ItemUid matches wins; a uid with no matching entry gives 0.
        /// </summary>
        public int GetFuel(string itemUid) =>
            _res.FirstOrDefault(x => x.ItemUid == itemUid)?.Time ?? 0;
    }
}
