namespace Acme.Market
{
    /// <summary>
    /// The shop slot a product is sold in. The things-offer window indexes its blocks by these
    /// values, Purchase first.
    /// </summary>
    public enum IAPsType
    {
        Purchase,
        Offer,
        PackDayOff,
        StarterPack,
        LimitedOffer,
        Standart,
        Shop,
        RewardVideo,
        Lootbox,
        SpecialOffer,
        BankTiny,
        BankSmall,
        BankMedium,
        BankBig,
        RemoveAds
    }
}
