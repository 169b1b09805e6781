namespace Survival.SpecialOfferModul
{
    /// <summary>
    /// Manages the icon of the special offer.
    /// </summary>
    public class SpecialOfferIconManager
    {
    }
}
