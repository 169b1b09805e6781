using Acme.Market;
using Acme.Merchant;
using Survival.Controllers;

namespace DefaultNamespace
{
	public partial class ModernShopHelper
	{
		/// <summary>
		/// The market's goods of a product.
		/// </summary>
		private Goods GetGoodsFromIAPItem(IAPItem iap) => _marketProxy.GetGoods(iap.Uid);

		/// <summary>
		/// A bonus that is a thing of the items database, so many of it; null for any other bonus.
		/// </summary>
		private ItemForAdd ResolveBonusItem(Valuable bonus) =>
			bonus.Type == ValuableType.Item && _items.GetOrNull(bonus.Name) != null ? new ItemForAdd(bonus.Name, bonus.Amount) : null;
	}
}
