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
        /// Placement is accepted but not used when starting the purchase.
        /// </summary>
        public void BuyOffer(string purchaseUid, string placement)
        {
            var response = Market.Buy(purchaseUid, OnBuy);
        }

        private void OnBuy(Response response)
        {
        }

        public void CloseOffer(string purchaseUid)
        {
        }
    }
}
