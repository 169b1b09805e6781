/*
 * Unity view for the cancel-production popup, holding serialized references to an icon and three
 * buttons. The manager hands it click handlers through Listen and SubscribeBackButton, and it sets
 * the icon sprite by key. Unlisten closes all three buttons, including the close button that was
 * wired through BackFast.
 */
using System;
using Other.UISupport;
using Survival.Signals;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.Survival.SequenceStation.CancelProduction
{
    public class CancelProductionWindowView : SlidingWindowPrefab
    {
        [SerializeField]
        private Image _icon;
        
        [SerializeField]
        private UISimpleButton _ok;
        
        [SerializeField]
        private UISimpleButton _cancel;
        
        [SerializeField]
        private UISimpleButton _close;

        public void SetIcon(string icon)
        {
            _icon.SetSprite(icon);
        }
        
        public void Listen(Action onOk, Action onCancel)
        {
            _ok.Listen(onOk);
            _cancel.Listen(onCancel);
        }

        /// <summary>
        /// The close button, which goes back.
        /// </summary>
        public UISimpleButton BackFast => _close;

        public void SubscribeBackButton(UISimpleButton button, Acme.Gui.Signals.OnBack onBack)
        {
            // Passes the signal's Invoke as a method group, so each click invokes whatever signal
            // was passed in here.
            button.Listen(onBack.Invoke);
        }

        public override void Unlisten()
        {
            // The close button is closed here too, although it is wired through
            // SubscribeBackButton and not through Listen.
            _ok.Close();
            _cancel.Close();
            _close.Close();
        }
    }
}
