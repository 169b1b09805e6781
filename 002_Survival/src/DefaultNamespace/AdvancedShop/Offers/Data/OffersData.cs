/*
 * Holds offer settings in a ScriptableObject asset: a list of dublon offer names, the big backpack
 * offer's name and repeat count, and a runtime flag that records a big backpack purchase.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.Offers.Data
{
    [CreateAssetMenu(menuName = "Survival/AdvancedShop/OffersData")]
    public class OffersData : ScriptableObject
    {
        [SerializeField] private List<string> _dublonOffers;
        [Header("BigBackpackOfferSettings")]
        [SerializeField] private string _bigBackpackOfferName;
        [SerializeField] private int _repeatBigBackpackOffer;

        public int RepeatBigBackpackOffer => _repeatBigBackpackOffer;
        public string BigBackpackOfferName => _bigBackpackOfferName;

        /// <summary>
        /// Returns the serialized list itself rather than a copy, so a caller's changes alter the
        /// asset's list.
        /// </summary>
        public List<string> GetDublonOffers()
        {
            return _dublonOffers;
        }
        /// <summary>
        /// Set once the big backpack offer has shown, so it is not offered again.
        /// </summary>
        public bool IsBoughtBigBackpackBefore { get; private set; }

        /// <summary>
        /// The flag is an auto-property with no serialization attribute, so Unity keeps it only in
        /// memory.
        /// </summary>
        public void BoughtBigBackpackBefore() => IsBoughtBigBackpackBefore = true;
    }
}
