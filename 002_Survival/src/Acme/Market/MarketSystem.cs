namespace Acme.Market
{
    /// <summary>
    /// The market the game sells through, and its payment gateway: the currency a product is priced in.
    /// </summary>
    public class MarketSystem
    {
        public static MarketSystem Instance { get; } = new MarketSystem();

        public MarketSystem GetMarket() => this;

        public MarketSystem Gateway => this;

        public string GetCurrencySign(IAPItem money) => money?.ValueData.Currency;
    }
}
