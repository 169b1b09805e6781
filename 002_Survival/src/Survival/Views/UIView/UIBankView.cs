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
        }
    }
}
