using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Views.UIView
{
    /// <summary>
    /// Bank window that has no content of its own. Shop, offers and the mail button are external
    /// panels parented under the three transforms.
    /// </summary>
    public class UIBankView : AbstractWindowPrefab
    {
        [SerializeField]
        private UISimpleButton _close;
        [SerializeField]
        private Transform _shop;
        [SerializeField]
        private Transform _offers;
        [SerializeField]
        private Transform _mailButton;

        public void Listen(Action onClose)
        {
        }

        public override void Unlisten()
        {
        }

        /// <summary>
        /// Attaching places the panel under _shop. The panel's lifetime stays with whoever created
        /// it.
        /// </summary>
        public void AttachShop(IPanel panel)
        {
            panel.Attach(_shop);
        }

        public void AttachOffers(IPanel panel)
        {
        }

        public void AttachMailButton(IPanel panel)
        {
        }

        /// <summary>
        /// One detach call serves all three slots, so it has to work whatever slot the panel was
        /// attached to.
        /// </summary>
        public void DetachPanel(IPanel panel)
        {
            panel.Detach();
        }

        [SerializeField]
        private UnityEngine.UI.Text _label;

        /// <summary>
        /// The bank's mode (1 for gems, 0 for cash) and whether it is the cash one.
        /// </summary>
        public int Mode { get; private set; }

        public bool IsCash => Mode == 0;

        public void IntOnData(int mode) => Mode = mode;

        /// <summary>
        /// Shows the view; what it hands back hides it.
        /// </summary>
        public new IDisposable Show()
        {
            base.Show();
            return new Acme.Signals.SignalSubscription(() => Hide());
        }

        /// <summary>
        /// The view's clicks: its close and clear buttons, the menu's buttons (none on this view),
        /// and its label showing a text in a colour.
        /// </summary>
        public Clicks Click => _click ??= new Clicks(this);
        private Clicks _click;

        public class Clicks
        {
            private readonly UIBankView _view;
            public readonly ClickButton CloseButton;
            public readonly ClickButton ClearButton;
            public readonly MenuButtons Menu = new MenuButtons();

            public Clicks(UIBankView view)
            {
                _view = view;
                CloseButton = new ClickButton(view._close);
                ClearButton = new ClickButton(null);
            }

            public IDisposable Text(Func<string> text, Color color)
            {
                _view._label.text = text();
                _view._label.color = color;
                return new Acme.Signals.SignalSubscription(() => _view._label.text = string.Empty);
            }
        }

        public class MenuButtons
        {
            public readonly ClickButton BrandButton = new ClickButton(null);
            public readonly ClickButton ShopButton = new ClickButton(null);
            public readonly ClickButton UpgradeButton = new ClickButton(null);
            public readonly ClickButton ContractsButton = new ClickButton(null);
            public readonly ClickButton ExchangeButton = new ClickButton(null);
            public readonly ClickButton CraftingButton = new ClickButton(null);
        }

        /// <summary>
        /// A button listened to: OnClick(action) hands back what stops that listener, OnClick()
        /// what stops every listener.
        /// </summary>
        public class ClickButton
        {
            private readonly UISimpleButton _button;

            public ClickButton(UISimpleButton button) => _button = button;

            public IDisposable OnClick(Action action) => _button != null ? _button.OnClick(action) : new Acme.Signals.SignalSubscription(null);

            public IDisposable OnClick() => new Acme.Signals.SignalSubscription(() => _button?.RemoveAll());
        }
    }
}
