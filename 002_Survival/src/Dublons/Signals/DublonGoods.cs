namespace Dublons.Signals
{
    /// <summary>
    /// Goods bought for dublons: their price, their place in the window that sells them, and their name.
    /// </summary>
    public class DublonGoods
    {
        public int Price;
        public int Index;
        public Acme.Market.GoodsMetadata Metadata = new Acme.Market.GoodsMetadata();

        public static DublonGoods New(int price, int index) => new DublonGoods { Price = price, Index = index };
    }
}
