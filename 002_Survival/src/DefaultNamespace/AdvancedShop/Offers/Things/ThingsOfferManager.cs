/*
 * Forwards a things-offer purchase, given as a product id plus placement, to the shop manager's
 * Buy along with this class's own result callback.
 */
using Acme.Market;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;

namespace DefaultNamespace.AdvancedShop.Offers.Things
{
    public class ThingsOfferManager
    {
        private readonly AdvancedShopManager _advancedShopManager;
        private readonly AdvancedShopLootBoxesBuyer _advancedShopLootBoxesBuyer;
        private readonly AdvancedShopHelper _advancedShopHelper;

        /// <summary>
        /// The purchase goes through the shop manager, from the given placement.
        /// </summary>
        public void BuyOffer(string purchaseUid, string placement)
        {
            _advancedShopManager.Buy(purchaseUid, placement, OnBuy);
        }

        private void OnBuy(Response response)
        {
        }

        public void CloseOffer(string purchaseUid)
        {
        }
    }
}
