namespace Acme.Market
{
    /// <summary>
    /// What a shop's reward gives: the thing itself or its recipe.
    /// </summary>
    public enum MarketItemType
    {
        Item,
        Recipe
    }
}
