using Survival.Signals;

namespace AdvancedShop.Offers.Food
{
    /// <summary>
    /// The food offer is needed.
    /// </summary>
    public class FoodOfferNeed : Signal
    {
        public void FoodOffer() => Invoke();
    }
}
