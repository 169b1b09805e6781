/*
 * Unity panel that spawns one button per time offer under a fixed parent and destroys buttons on
 * request. The click handler given to Listen is stored and passed to each button created after
 * that, so Listen has to run before AddButton for those buttons to report clicks.
 */
using System;
using Acme.Gui.Abstractions;
using State.Entities;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace DefaultNamespace.TimeOffers
{
    public class TimeOfferIconPanel : AbstractPanel
    {
        [SerializeField] private Transform _placeForButtons;
        [SerializeField] private TimeOfferButton _buttonPrefab;
        private Action<string> _action;

        public void Listen(Action<string> onClick)
        {
            _action = onClick;
        }

        public void Unlisten()
        {
            _action = null;
        }

        public TimeOfferButton AddButton(TimeOffer offer)
        {
            return AddButton(offer, _placeForButtons);
        }

        /// <summary>
        /// Local scale is set back to one after parenting, so the button keeps unit scale under the
        /// parent.
        /// </summary>
        private TimeOfferButton AddButton(TimeOffer offer, Transform place)
        {
            var button = Instantiate(_buttonPrefab, place);
            button.SetOffer(offer);
            button.transform.localScale = Vector3.one;
            button.SetAction(_action);
            button.Listen();

            button.SetAction(_action);
            return button;
        }

        public void RemoveButton(TimeOfferButton button)
        {
            Destroy(button.gameObject);
        }
    }
}
