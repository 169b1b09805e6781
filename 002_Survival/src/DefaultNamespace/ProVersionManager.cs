/*
 * Holds a static pro-version flag. Zenject calls InitPro after injection; it restores the flag
 * from save, then asks the market to validate purchases and applies the result. Every SetPro call
 * passes the flag on to OnGetProVersion.
 */
using Acme.Cloud.DataService.Interfaces;
using Acme.Market;
using Installers;

namespace DefaultNamespace
{
    public class ProVersionManager
    {
        public static bool IsProVersionPurchased = false;
        public static string[] BUY_UID = {"in96", "in97"};
        private const string SAVE_KEY = "pro.version.here";

        private readonly IDataService _dataService;
        private readonly OnGetProVersion _getProVersion;
        private readonly MarketController _market;

        [Zenject.Inject]
        private void InitPro()
        {
            GetInfoFromMarket();
            Load();
        }

        public void SetPro(bool isProVersion)
        {
            IsProVersionPurchased = isProVersion;

            // Only true is saved, so a false result never overwrites a saved purchase.
            if (IsProVersionPurchased)
            {
                Save();
            }
            _getProVersion.Get(IsProVersionPurchased);
        }

        private void Load()
        {
            // The static flag is shared, so once it is true, later instances skip loading and the
            // market check.
            if (IsProVersionPurchased)
                return;
            
            SetPro(_dataService.BoolGet(SAVE_KEY));
            _market.Init(OnInitMarket);
            // Init registers the callback before Proceed starts the market.
            _market.InitState.Proceed();
        }

        private void Save()
        {
            _dataService.BoolRegisterValue(SAVE_KEY, IsProVersionPurchased);
        }

        private void OnInitMarket(bool state)
        {
            _market.BuyValidate(OnValidate);
        }

        public void GetInfoFromMarket()
        {
        }

        private void OnValidate(bool result)
        {
            SetPro(result);
        }
    }
}
