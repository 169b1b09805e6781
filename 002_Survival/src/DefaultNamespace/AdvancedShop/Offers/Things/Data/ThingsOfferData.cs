/*
 * Asset of things offers keyed by recipe. Get returns the first entry whose Recipe equals the
 * given string exactly, or null when none matches.
 */
using System.Collections.Generic;
using Survival.Models;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.Offers.Things.Data
{
    [CreateAssetMenu(menuName = "Survival/AdvancedShop/ThingsOfferData")]
    public class ThingsOfferData : DownloadableScriptableObject
    {
        [SerializeField] private List<ThingsOfferValue> _data;

        public ThingsOfferValue Get(string recipe)
        {
            return _data.Find(x => x.Recipe == recipe);
        }
    }
}
