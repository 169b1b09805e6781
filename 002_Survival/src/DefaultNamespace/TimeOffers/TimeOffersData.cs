/*
 * ScriptableObject asset, downloadable and creatable from the editor menu, holding the TimeOffer
 * list. FormerlySerializedAs keeps data saved under the old "Data" name, and Get returns the
 * stored list itself.
 */
using System.Collections.Generic;
using Survival.Models;
using UnityEngine;

namespace DefaultNamespace.TimeOffers
{
    [CreateAssetMenu(fileName = nameof(TimeOffersData), menuName = nameof(DefaultNamespace) + "/" + nameof(TimeOffersData))]
    public class TimeOffersData : DownloadableScriptableObject
    {
        [SerializeField, UnityEngine.Serialization.FormerlySerializedAs("Data")]
        private List<TimeOffer> _data;

        public List<TimeOffer> Get()
        {
            return _data;
        }
    }
}
