using System;
using System.Collections.Generic;
using Survival.Controllers;
using Things.Models;
using UnityEngine;

namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// The shop's settings: its rubrics, the things an in-app purchase hands out, the random bonus
    /// table and the auto-sale good. Advertising can be switched off by a purchase; that choice is
    /// kept in PlayerPrefs by Save.
    /// </summary>
    [CreateAssetMenu(menuName = "Settings/Shop/Modern shop data", fileName = nameof(ModernShopData))]
    public class ModernShopData : ScriptableObject
    {
        private const string AdvertiseKey = "ModernShopData.AdvertiseDisabled";

        [SerializeField] private List<Rubric> _rubrics = new List<Rubric>();
        [SerializeField] private List<ItemForAdd> _buyThingsData = new List<ItemForAdd>();
        [SerializeField] private List<RandomThing> _randomData = new List<RandomThing>();
        [SerializeField] private string _goodSale;

        private bool _advertiseDisabled;

        public List<Rubric> Rubrics => _rubrics;

        public List<ItemForAdd> BuyThingsData => _buyThingsData;

        public List<RandomThing> RandomData => _randomData;

        public string GoodSale => _goodSale;

        public void DisableAdvertise() => _advertiseDisabled = true;

        public void Save()
        {
            if (_advertiseDisabled)
                PlayerPrefs.SetInt(AdvertiseKey, 1);
            PlayerPrefs.Save();
        }

        [Serializable]
        public class Rubric
        {
            public string Name;
            public string[] Items;
        }

        /// <summary>
        /// A bonus thing given when the draw falls between ProbabilityMin and ProbabilityMax.
        /// </summary>
        [Serializable]
        public class RandomThing
        {
            public Item Item;
            public float ProbabilityMin;
            public float ProbabilityMax;
        }
    }
}
