/*
 * Main-menu view that wires its buttons to caller-supplied actions and animates two slide-out
 * panels, sandbox and premium, which share one side text panel. Listen attaches the handlers and
 * Unlisten detaches the same set. SetSidePanel must run before either panel is shown, because both
 * Show methods dereference the side panel. The _isSandboxOpen and _isPremiumOpen flags drive the
 * toggle buttons and decide whether the side panel stays visible when both panels are open.
 */
using System;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using Acme.Market;
using CommonScripts;
using Survival.Map;
using Survival.Widgets.UI.Button;
using TMPro;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using Zenject;
using Object = UnityEngine.Object;

namespace DefaultNamespace.MainScreen
{
    public class MainScreenWindow : AbstractWindowPrefab
    {
        [SerializeField] private UISimpleButton _playButton;

        [Header("Sandbox")] [SerializeField]
        private UISimpleButton _startSandboxButton;

        [SerializeField] private UISimpleButton _openSandboxButton;


        /// <summary>
        /// Several buttons can close the sandbox panel, and each one forces it shut rather than
        /// toggling.
        /// </summary>
        [SerializeField] private UISimpleButton[] _closeSandboxButton;

        [SerializeField] private UISimpleButton _buySandboxButton;
        [SerializeField] private Animator _sandboxAnimator;

        [Header("Premium")] [SerializeField]
        private Animator _premiumAnimator;

        [SerializeField]
        private UISimpleButton _openPremiumButton;

        [SerializeField]
        private UISimpleButton[] _closePremiumButton;

        [SerializeField]
        private UISimpleButton _premiumButton;

        [SerializeField] private Text _expiredText;


        /// <summary>
        /// Supplied through SetSidePanel rather than injected, so it stays null until that call.
        /// </summary>
        private SidePanelManager _sidePanel;

        private bool _isPremium;
        private bool _isSandboxOpen;
        private bool _isPremiumOpen;
        


        [Inject] private SubscriptionManager _subscription;
        [Inject] private LocalizationManager _localization;

        public void Listen(Action onPlay, Action onSandbox, Action onPremium, Action onBuySandbox)
        {
            _playButton.Listen(onPlay);
            
            _startSandboxButton.Listen(onSandbox);
            // The flag is read at click time, so a second press closes the panel the first press
            // opened.
            _openSandboxButton.Listen(() => ShowSandboxWindow(!_isSandboxOpen));
            foreach (var close in _closeSandboxButton)
            {
                close.Listen(() => ShowSandboxWindow(false));
            }
            _buySandboxButton.Listen(onBuySandbox);
            
            
            _premiumButton.Listen(onPremium);
            _openPremiumButton.Listen(() => ShowPremiumWindow(!_isPremiumOpen));
            foreach (var close in _closePremiumButton)
            {
                close.Listen(() => ShowPremiumWindow(false));
            }
            
            
        }

        public override void Unlisten()
        {
            _playButton.Unlisten();
           
            _startSandboxButton.Unlisten();
            _openSandboxButton.Unlisten();
            foreach (var close in _closeSandboxButton)
            {
                close.Unlisten();
            }
            _buySandboxButton.Unlisten();
            
            
            _premiumButton.Unlisten();
            _openPremiumButton.Unlisten();
            foreach (var close in _closePremiumButton)
            {
                close.Unlisten();
            }
        }
        
        public void EnableSandboxButton(bool enable)
        {
            _startSandboxButton.Interactable(enable);
        }

        public void SetSidePanel(SidePanelManager sidePanel)
        {
            _sidePanel = sidePanel;
        }

        /// <summary>
        /// Activates or hides the side panel, and refreshes it in either case.
        /// </summary>
        private void BringSidePanel(bool showWindow)
        {
            _sidePanel.gameObject.SetActive(showWindow);
            _sidePanel.Refresh();
        }

        /// <summary>
        /// Показывает окно премиума
        /// </summary>
        /// <param name="show">Показать?</param>
        public void ShowPremiumWindow(bool show)
        {
            _isPremiumOpen = show;
            if (show)
            {
                var message = MessagesHelp.GetLong("OLD_MANUAL_PROMO_CODE");
                _sidePanel.Show(SidePanelType.Text, message);
                // The side panel stays visible only when the sandbox panel is closed; with both
                // open it is hidden, even though its text was just set.
                BringSidePanel(!_isSandboxOpen);
            }

            _premiumAnimator.StopPlayback();
            // Hiding plays the same clip backwards, at speed -1 from normalized time 1, so the
            // panel animates from open to closed; showing runs forward from time 0.
            _premiumAnimator.speed = show ? 1f : -1f;
            _premiumAnimator.Play("WindowDisplay", 0, show ? 0f : 1f);

            // On hide, the side panel is switched off even if the sandbox panel is still open.
            if (show) return;

            _sidePanel.gameObject.SetActive(false);
        }

        public void PremiumRefresh()
        {
            var subscription = _subscription.GetSubscription();
            // The date is converted before the zero check, so ToDate also runs for an unlimited
            // subscription.
            var (y, m, d) = new Date(subscription.Date).ToDate();

            // A stored date of 0 means no expiry and shows a fixed label instead of a date.
            if (subscription.Date == 0)
            {
                _expiredText.text = "Неограничено";
                return;
            }

            // Shown in day.month.year order, built from the components ToDate returns.
            _expiredText.text = $"Подписка действительна до {d}.{m}.{y}";
        }

        /// <summary>
        /// Показывает окно спобоности
        /// </summary>
        /// <param name="show">Показать?</param>
        public void ShowSandboxWindow(bool show)
        {
            _isSandboxOpen = show;
            if (show)
            {
                var message = MessagesHelp.GetLong("MANUAL_SANDBOX_EN");
                _sidePanel.Show(SidePanelType.Text, message);
                // Mirrors the premium case: the side panel stays up only while the premium panel
                // is closed.
                BringSidePanel(!_isPremiumOpen);
            }

            _sandboxAnimator.StopPlayback();
            _sandboxAnimator.speed = show ? 1f : -1f;
            _sandboxAnimator.Play("WindowDisplay", 0, show ? 0f : 1f);

            if (show) return;
            
            // Closing hides the shared side panel whatever state the premium panel is in.
            _sidePanel.gameObject.SetActive(false);
        }
    }
}
