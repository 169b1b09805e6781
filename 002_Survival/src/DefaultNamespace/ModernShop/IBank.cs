namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// The shop the player buys from (the modern shop).
    /// </summary>
    public interface IBank
    {
    }
}
