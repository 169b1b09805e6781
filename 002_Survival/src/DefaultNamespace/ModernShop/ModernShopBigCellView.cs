namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// A double-size shop cell; it shows nothing of the data by itself.
    /// </summary>
    public class ModernShopBigCellView : ModernShopBaseCellView
    {
        protected override void Set(Data data)
        {
        }
    }
}
