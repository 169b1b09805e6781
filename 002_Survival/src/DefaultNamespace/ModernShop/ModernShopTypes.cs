/*
 * Enums for the shop: cell kinds, rubric kinds and the ribbon tags a cell carries. None is the
 * last ribbon, so an unset ribbon field defaults to Special, not None.
 */
namespace DefaultNamespace.ModernShop
{
    public enum TypeModernShopCell
    {
        Small,
        Big,
        Mail,
        MailEmpty,
        OneItem,
        Timer,
        Appwall,
        RandomSmall,
        SuperBox,
        SuperBoxFree,
        SmallFree,
        TimeOffer,
        LootBox,
        FundedBox
    }

    public enum TypeModernShopRubric
    {
        Ordinary,
        Mail,
        Soon,
        ShopInCraft,
        Offers
    }

    public enum TypeRibbon
    {
        Special,
        New,
        Best,
        Limited,
        Sales,
        Free,
        None
    }
}
