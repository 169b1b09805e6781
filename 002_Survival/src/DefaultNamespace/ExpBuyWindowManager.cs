using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Market;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using Plugins.Extensions.Acme.Market.Controllers;
using Survival.Windows.Panels;
using Acme.Localization.Controllers;
using Acme.Gui.Signals;
using Acme.Localization;

namespace DefaultNamespace
{
	public class ExpBuyWindowManager : AbstractWindowManager, IPopUp, IOpen<ExpBuyOpenData>
	{
		private readonly ExpBuyWindowView _view;
		private readonly OnBack _onBack;
		private readonly MarketProxy _marketProxy;
		private readonly IAPsDataBase _iaPsData;
		private readonly AdvancedShopManager _advancedShopManager;
		private readonly ExperienceManager _expManager;
		private readonly LocalizationManager _localization;

		private ExpBuyOpenData _data;
		private int _needExp;
		private string _iapUid;

		public override void Listen()
		{
			_view.Listen(_onBack.Invoke, OnBuy);
		}

		private void OnBuy()
		{
#if UNITY_STANDALONE_WIN
			OnBuyComplete(null, new Response(7));
#elif UNITY_ANDROID
			_marketProxy.Buy(_iapUid, Place, OnBuyComplete, OnRestoreComplete);
#endif
		}

		private string Place => $"exp_buy_from_{_data.PlaceName}";

		private void OnBuyComplete(Goods goods, Response response)
		{
#if !UNITY_STANDALONE_WIN
			if (response.Code != 7)
				return;
#endif

			_advancedShopManager.AddExpFromAdvert(_needExp);
			_data.OnExpAdded?.Invoke(_needExp, Place);
			_onBack.Invoke();
		}

		public void OnRestoreComplete(Goods goods, Response response)
		{
			if (response.Code != 0)
				return;
			
			_advancedShopManager.BuyFromRestore(goods, response, Place);
		}

		public void Open(ExpBuyOpenData data)
		{
			_data = data;
			_needExp = _data.NeedExp;

			_iapUid = GetIapUid(_data.NeedExp);

			_view.SetNeedLevel(_expManager.MaxLevel);
			_view.SetExp(_data.NeedExp);
			
#if UNITY_ANDROID
			_view.SetPrice(_iapUid);
#endif
#if UNITY_STANDALONE_WIN
			_view.SetPrice("0.99");
#endif

		}

		private string GetIapUid(int needExp)
		{
			Log.Debug("[IAP] id IAP " + needExp);
			IAPItem iap = _iaPsData.Items.FirstOrDefault(x => x.Values.FirstOrDefault(v => v.Exp == needExp) != null);
			Log.Debug(LogTopic.IAP, iap == null ? "IAP is null" : "IAP find " + iap.Uid);
			return iap?.Uid;
		}
	}
}
