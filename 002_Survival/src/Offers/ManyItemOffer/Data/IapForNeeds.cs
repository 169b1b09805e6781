/*
 * Chooses which in-app purchase id an offer uses. If any given item has a uid equal to the IAP id
 * of one of a fixed set of offer needs from the database, a random id from a configured list is
 * returned; otherwise the base id is returned. The needs list is built once, on the first GetIap
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Market;
using Survival.Models;
using Things.Models;
using UnityEngine;
using Zenject;

namespace Offers.ManyItemOffer.Data
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ManyItemOffer/IapForNeeds")]
    public class IapForNeeds : ScriptableObject
    {
        [SerializeField] private IAPsDataBase _iaPsDataBase;
        [SerializeField] private string _baseIap;
        [SerializeField] private string[] _iaps;
        private List<Need> _needs;

        public string GetBaseIap()
        {
            return _baseIap;
        }

        public string GetIap(List<Ingredient> items)
        {
            // Lazy build: the database's offers are read on first use, not when the asset loads.
            if (_needs == null)
                Init();

            Debug.Log("IapForNeeds.GetIap");
            foreach (Ingredient item in items)
            {
                Debug.Log("IapForNeeds.GetIap: item: " + item.Uid);

                foreach (Need need in _needs)
                {
                    Debug.Log("IapForNeeds.GetIap: need: " + need.IAP);
                }

                // Compares the item's uid with each need's IAP id, and the first matching item
                // ends the search. Example: for items A and B where only B matches, A is checked
                // first and then a random special id is returned for B.
                bool any = _needs.Any(x => x.IAP == item.Uid);

                if (any)
                {
                    Debug.Log("Using one of special iaps");
                    // Integer Random.Range excludes its upper bound, so the index runs from 0 to
                    // Length-1.
                    return _iaps[Random.Range(0, _iaps.Length)];
                }
            }

            Debug.Log("Using usual iap");
            // Reached when items is empty or no item matches.
            return _baseIap;
        }

        private void Init()
        {
            _needs = new List<Need>()
            {
                _iaPsDataBase.Offers.Gold50KNewbieOffer,
                _iaPsDataBase.Offers.Gold250KNewbieOffer,
                _iaPsDataBase.Offers.Gold4MNewbieOffer,
                _iaPsDataBase.Offers.Gold15MNewbieOffer,
                _iaPsDataBase.Offers.Mana600NewbieOffer,
                _iaPsDataBase.Offers.Cash2AndKitNewbieOffer,
                _iaPsDataBase.Offers.Cash6MNewbieOffer,
                _iaPsDataBase.Offers.Cash25MNewbieOffer,
                _iaPsDataBase.Offers.MegaKit99NewbieOffer,
                _iaPsDataBase.Offers.RelicKitNewbieOffer,
                _iaPsDataBase.Offers.VipChest5M4DNewbieOffer,
                _iaPsDataBase.Offers.CardKitNewbieOffer,
                _iaPsDataBase.Offers.Furniture25NewbieOffer,
                _iaPsDataBase.Offers.LifeStone50NewbieOffer,
                _iaPsDataBase.Offers.BuildingKitNewbieOffer,
                _iaPsDataBase.Offers.AnyKitNewbieOffer,
                _iaPsDataBase.Offers.GreatBook50NewbieOffer,
                _iaPsDataBase.Offers.BigBook25NewbieOffer,
                _iaPsDataBase.Offers.Game3NewbieOffer,
                _iaPsDataBase.Offers.Game50NewbieOffer,
                _iaPsDataBase.Offers.Game300NewbieOffer,
            };
        }
    }
}
