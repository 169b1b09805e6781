/*
 * Kinds of banner a shop rubric can list; Premium is the default value.
 */
namespace DefaultNamespace.ModernShop.Banners
{
    public enum ModernShopBannerType
    {
        Premium,
        FreePack,
        EventSale,
        Offer,
        DublonVideo
    }
}
