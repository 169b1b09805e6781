/*
 * Reacts to a things-offer need signal by looking up the offer for a recipe, choosing which of its
 * three purchases fits the needed items, and buying it through ThingsOfferManager from the
 * signal's placement. When the recipe has an offer but no tier fits, it fires the key offer need
 * instead. An unknown recipe does nothing. The subscription ends in Dispose.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Controllers;
using DefaultNamespace.AdvancedShop.Offers.Backpacks;
using DefaultNamespace.AdvancedShop.Offers.Things.Data;
using DefaultNamespace.AdvancedShop.Offers.Keys;

namespace DefaultNamespace.AdvancedShop.Offers.Things
{
    public class ThingsOfferListener : IDisposable
    {
        private readonly ThingsOfferData _thingsOfferData;
        private readonly ThingsOfferNeed _thingsOfferNeed;
        private readonly WindowsController _windows;
        private readonly ThingsOfferManager _thingsOfferManager;
        private readonly BackpacksOfferNeed _backpacksOfferNeed;
        private readonly KeyOfferNeed _keyOfferNeed;
        /// <summary>
        /// Taken from the latest signal that led to a purchase and passed to the shop along with
        /// it.
        /// </summary>
        private string _placement;
    
        private void OnSignal(string recipe, List<string> needThings, string placement)
        {
            var value = _thingsOfferData.Get(recipe);
            if (value == null) return;
            // AddRange changes the caller's list, so the always-needed items stay in it after this
            // call.
            needThings.AddRange(value.AlwaysNeedItems);

            var uid = FindRightUid(value, needThings);
            if (uid == null)
            {
                _keyOfferNeed.Execute();
                return;
            }

            _placement = placement;
            ShowWindow(uid);
        }

        private void ShowWindow(string purchaseUid)
        {
            _thingsOfferManager.BuyOffer(purchaseUid, _placement);
        }

        private string FindRightUid(ThingsOfferValue value, List<string> needThings)
        {
            // Tiers are tried in order and the first match wins. For example, with needThings
            // ["Rope", "Wood"], a Value1 needing "rope" and "stone" fails, and a Value2 needing
            // only "wood" passes, giving Purchases[1].ProductId.
            var result = TestNeedThingsValue(value.Value1, needThings)
                ? value.Purchases[0].ProductId
                : TestNeedThingsValue(value.Value2, needThings)
                    ? value.Purchases[1].ProductId
                    : TestNeedThingsValue(value.Value3, needThings)
                        ? value.Purchases[2].ProductId
                        : null;

            return result;
        }

        private bool TestNeedThingsValue(NeedThingsWithPurchaseValue value, List<string> needThings)
        {
            // Every item in every OffersNeeds entry must appear in needThings, compared after
            // ToLower. A value with no entries or no items passes at once.
            foreach (var offerNeedsItem in value.OffersNeeds)
            {
                foreach (var needThing in offerNeedsItem.NeedItems)
                {
                    var result = false;
                    foreach (var thing in needThings)
                    {
                        if (needThing.ToLower() != thing.ToLower()) continue;
                        result = true;
                        break;
                    }

                    if (!result) return false;
                }
            }

            return true;
        }
        
        public void Dispose()
        {
            if (_thingsOfferNeed != null)
                _thingsOfferNeed.Execute -= OnSignal;
        }

        /// <summary>
        /// Listens to the need from its creation (the lost constructor's part).
        /// </summary>
        [Zenject.Inject]
        private void Listen() => _thingsOfferNeed.Execute += OnSignal;
    }
}
