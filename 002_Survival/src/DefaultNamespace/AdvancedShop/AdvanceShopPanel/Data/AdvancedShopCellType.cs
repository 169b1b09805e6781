/*
 * Kinds of shop cells. Some names are aliases that share another member's integer value.
 */
namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data
{
    public enum AdvancedShopCellType
    {
        Big,
        Horizontal,
        CoinsVertical,
        LootBox,
        FundedBox,
        NotDefined,
        SuperBox,
        HorizontalVideo,
        ExpVertical,
        CraftBig,
        CraftOneItem,
        /// <summary>
        /// Aliases share the value of the member they name, so they cannot be told apart at
        /// runtime. CraftOneItem is 10, so HalfScreen continues at 11.
        /// </summary>
        SmallCoins = CoinsVertical,
        Funded = FundedBox,
        HorizontalThread = Horizontal,
        VideoCell = HorizontalVideo,
        HalfScreen = 11,
        StopTimerCell = 12
    }
}
