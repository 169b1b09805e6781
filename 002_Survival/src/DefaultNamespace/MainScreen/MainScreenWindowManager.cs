/*
 * Presenter for the main menu that connects MainScreenWindow buttons to scene loading and
 * subscription purchases. Show prepares the view: it sets the sandbox button from a PlayerPrefs
 * flag, refreshes the premium expiry label, hands the side panel to the view, mutes the camera's
 * audio player, closes the loading screen and hides the side panel. Listen passes the private
 * handlers to the view, and the purchase callbacks update the view after a successful buy.
 */
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Localization;
using Acme.Localization.Controllers;
using Acme.Market;
using Other;
using Survival.Controllers;
using Survival.Map;
using Survival.Scripts.Audio;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;

namespace DefaultNamespace.MainScreen
{
    public class MainScreenWindowManager : AbstractWindowManager
    {
        /// <summary>
        /// PlayerPrefs flag, set to 1 after a sandbox purchase succeeds.
        /// </summary>
        private const string SAVE_SANDBOX_KEY = "save.sandbox.key";
        private readonly MainScreenWindow _view;
        private readonly SidePanelManager _sidePanel;
        private readonly MyVideoPlayer _videoPlayer;
        private readonly Loading _loading;
        private readonly IDataService _dataService;
        private readonly SubscriptionManager _subscriptionManager;


        private void OnPremium()
        {
            // The premium panel closes before the purchase starts; the expiry label is refreshed
            // only in the success callback.
            _view.ShowPremiumWindow(false);
            _subscriptionManager.Buy(SubscriptionMarket.PREMIUM_ID, OnPremiumBuySuccess);
        }

        private void OnPremiumBuySuccess(Subscription subscription, Response response)
        {
            _view.PremiumRefresh();
        }

        private void OnBuySandbox()
        {
            _view.ShowSandboxWindow(false);
            _subscriptionManager.BuyOneType(SubscriptionMarket.SANDBOX_INFINITY_ID, OnSandboxBuySuccess);
        }

        private void OnSandboxBuySuccess()
        {
            // Persisting the flag lets the next Show set the button from the subscription check.
            PlayerPrefs.SetInt(SAVE_SANDBOX_KEY, 1);
            _view.EnableSandboxButton(true);
        }
        
        public override void Show()
        {
            base.Show();

            // A missing key reads as 0, so before any sandbox purchase the start button keeps its
            // prefab state.
            if (IsSandboxActivate())
            {
                _view.EnableSandboxButton(IsSandboxBuy());
            }

            if (SubscriptionManager.IsPremium)
            {
                _view.PremiumRefresh();
            }

            _view.SetSidePanel(_sidePanel);

            // Camera.main must exist and carry an IAudioPlayer, otherwise this line throws.
            var player = Camera.main.GetComponent<IAudioPlayer>();
            player.SetSound(false);
            _loading.Close(false);
            _sidePanel.gameObject.SetActive(false);
        }

        public override void Listen()
        {
            base.Listen();
            _view.Listen(OnPlay, OnSandbox, OnPremium, OnBuySandbox);
        }

        private void OnSandbox()
        {
            LoadGameLevel();
        }

        private void OnPlay()
        {
            LoadGameLevel();
        }

        /// <summary>
        /// Play and sandbox both load the same scene asynchronously; nothing here tells the two
        /// modes apart.
        /// </summary>
        private void LoadGameLevel()
        {
            SceneManager.LoadSceneAsync("GameScene");
        }

        public override void Unlisten()
        {
            base.Unlisten();
            _view.Unlisten();
        }

        private bool IsSandboxActivate()
        {
            return PlayerPrefs.GetInt(SAVE_SANDBOX_KEY) == 1;
        }

        private bool IsSandboxBuy()
        {
            return _subscriptionManager.IsUnlimited();
        }

        private void SetSandboxBuy()
        {
            PlayerPrefs.SetInt(SAVE_SANDBOX_KEY, 1);
        }
    }
}
