/*
 * Runs the premium offer window: it shows a sequence of panels from PremiumWindowPanelFactory and
 * moves to the next one by the Next button or by a timer checked in Tick. Listen wires the close
 * button, the panel indicators and the clock update, then shows the current panel. ShowPanel adds
 * the Buy and Next handlers, and Next removes them before each change so they are not added twice.
 * Confirming the purchase alert buys the package subscription, and success sets the premium flag
 * and loads the game scene, while closing logs the panel reached and dispatches OnBack.
 */
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using Acme.Market;
using Adrvertise;
using Location.Places.Houses;
using Survival.Windows;
using UnityEngine;
using UnityEngine.SceneManagement;
using Zenject;
using Animator = UnityEngine.Animator;
using Debug = UnityEngine.Debug;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Video;

namespace MainScreen.Premium
{
    public class PremiumWindowNewManager : AbstractWindowManager, ITickable
    {
        private const float CLOSE_BUTTON_DELAY = 3f;
        private const string CURRENT_PANEL_KEY = "Premium.Window.Current.Panel";
        
        private readonly PremiumWindowNew _view;

        private readonly OnBack _onBack;
        private readonly IDataService _dataService;
        private readonly AnalyticsRaft _analytics;
        private readonly SubscriptionManager _subscriptionManager;
        private readonly PremiumWindowPanelFactory _factory;
        private readonly Transitions _transitions;

        private readonly Spreadsheets.Time.BaseTimeProvider _timeProvider;

        private int _currentPanel;
        /// <summary>
        /// Deadline in the time provider's units; 0 means no timer is running.
        /// </summary>
        private long _timeToShow; 
        
        public void Tick()
        {
            // Nothing happens until the deadline has passed; a value of 0 turns the timer off.
            if (_timeToShow == 0 || _timeToShow >= _timeProvider.GetTime()) return;

            // During a panel transition the advance waits for a later tick instead of being lost.
            if (_view.IsTransition) return;
        
            Next();
        }
        
        public override void Listen()
        {
             _view.Close.onClick += CloseClick;
            _view.SetIndicators(_factory.GetWindowData().PanelsCount);
            

            // Subscribed here and removed in CloseClick; each clock update restarts the timer.
            _timeProvider.UpdateTime(OnTimeUpdated);
            
            Debug.Log("PremiumWindowNewManager:::Listen");
            ShowWindow();
        }

        public override void Show()
        {
            base.Show();
        }

        private void ShowWindow()
        {
            SetTexts();
        }
        
        private void SetTexts()
        {
            _view.ShowData(_factory.GetPanelData(_currentPanel), _factory.GetWindowData());
            ShowPanel(_currentPanel);
            StartTimer();
        }

        private void ShowPanel(int index)
        {
            bool isLast = _factory.IsLastPanel(index);
            _view.Close.gameObject.SetActive(isLast);
            
            // Handlers are added on every call, so each path that calls it again must remove them
            // first, as Next does.
            _view.Buy.onClick += BuyPremium;
            _view.Next.onClick += Next;
        }

        private void StartTimer()
        {
            // NextTimeShow is scaled by 1000: with the factory's 8, the deadline is GetTime() +
            // 8000.
            _timeToShow = _timeProvider.GetTime() + (1000 * (long)_factory.GetWindowData().NextTimeShow);
        }

        private void Next()
        {
            // Clearing the deadline first keeps Tick from calling Next again while the panel
            // changes.
            _timeToShow = 0;

            _currentPanel++;

            // After the last panel the window returns to panel 0, and SetTexts redraws it, adds
            // the handlers again and restarts the timer.
            if (_currentPanel >= _factory.GetWindowData().PanelsCount)
            {
                _currentPanel = 0;
                
                _view.Next.onClick -= Next;
                _view.Buy.onClick -= BuyPremium;
                
                SetTexts();
            }
            else
            {
                _view.Next.onClick -= Next;
                _view.Buy.onClick -= BuyPremium;
                
                // ShowPanel is handed to the view's panel change as its callback.
                _view.ChangePanelStart(_factory.GetPanelData(_currentPanel), _factory.GetWindowData(), _factory.IsLastPanel(_currentPanel), ShowPanel);
            }
        }

        private void Restore()
        {
            _view.Restore.onClick -= Restore;
            
            PremiumRestore();
        }

        private void BuyPremium()
        {
            // The subscription is chosen by the data service's premium package.
            var subscription = _subscriptionManager.Subscriptions[_dataService.PremiumServiceManager.Package];
            
            // Cancelling the alert calls BuyPremium again, so the alert opens once more.
            _transitions.Alert.OpenAsync("premium", OnAlertConfirming: (_, _, _, _) =>
             {
                 _factory.GetWindowData().Sound.Play();
                 
                 // PremiumBuySuccess runs from the purchase callback, and it does not read the
                 // response.
                 subscription.BuyProduct(response => PremiumBuySuccess(subscription, response));
             }, OnAlertCancelling: (_, _, _, _) => { BuyPremium(); });
        }

        private void PremiumBuySuccess(Subscription subscription, Response response)
        {
            Acme.Premium.Config.IsPremium = true;

            // Premium items are dropped only when the list is not empty.
            if (DropPremiumItem.ItemList.Count != 0)
            {
                new DropPremiumItem().Drop();
            }
            
            // LoadScene finishes in a later frame, so the logging below still runs.
            SceneManager.LoadScene("GameScene");
            
            Debug.Log("PremiumWindowNewManager:::Response");
            Debug.Log(subscription.Name);
            Debug.Log(subscription.ProductType);
            Debug.Log(subscription.ProductId);
            Debug.Log(subscription.Status);
            Debug.Log(_view.gameObject.activeSelf);
           
        }

        private void CloseClick()
        {
            // The panel number is 1-based: closing on the second of four panels logs "2/4".
            _analytics.Events.LogEvent(Analytic.Behavior.PREMIUM_WINDOW, $"{_currentPanel+1}/{_factory.GetWindowData().PanelsCount}");
            _timeProvider.UnsubscribeFromTimeUpdated(OnTimeUpdated);
            Close();
        }

        private void Close()
        {
            _onBack.Dispatch();
        }

        public class Transitions
        {
            /// <summary>
            /// Opens the alert popup with a string argument, which BuyPremium gives as "premium".
            /// </summary>
            public readonly OpenSignal<AlertAttentionPopupManager, string> Alert;
        }

        /// <summary>
        /// The store gives back the subscriptions the player holds.
        /// </summary>
        private void PremiumRestore() => _subscriptionManager.Restore();

        /// <summary>
        /// With the clock set again, the next panel's time is counted from now.
        /// </summary>
        private void OnTimeUpdated() => StartTimer();
    }
}
