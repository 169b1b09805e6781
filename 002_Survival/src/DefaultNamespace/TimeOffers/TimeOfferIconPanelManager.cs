/*
 * Keeps the icon panel's buttons in line with the list of active time offers, with at most one
 * button for each offer type. CreateButtons rebuilds from scratch: it creates the tracking list if
 * needed, unhooks and destroys every old button, registers the click handler on the panel, and
 * then adds a button for each offer. Refresh compares by ShopUid instead, dropping buttons whose
 * offer is gone and adding buttons for new offers. CreateButtons must run before AddButton,
 * RemoveButton or Refresh, because only it creates the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Interfaces;
using State.Entities;
using Survival;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace DefaultNamespace.TimeOffers
{
    public class TimeOfferIconPanelManager : IHud, IPanel
    {
        private readonly TimeOfferIconPanel _panel;
        private readonly TimeOffersGraphics _graphics;
        private readonly TimeOfferHelper _timeOfferHelpers;

        private Action _onClick;
        private List<TimeOfferButton> _buttons;

        public string Uid => _panel.Uid;

        public void Attach(Transform parent)
        {
            _panel.Attach(parent);
        }

        public void Detach()
        {
            _panel.Detach();
        }

        public void Listen()
        {
        }

        public void Unlisten()
        {
            _panel.Unlisten();
        }

        public void CreateButtons(List<TimeOffer> activeOffers, Action<string> onClick)
        {
            DestroyButtons();
            _panel.Listen(onClick);

            foreach (var offer in activeOffers)
                AddButton(offer, onClick);
        }

        public void AddButton(TimeOffer offer, Action<string> onClick)
        {
            var button = _panel.AddButton(offer);

            // A new button for a type that is already shown replaces the old one. For example,
            // adding a second Event offer unhooks and destroys the first Event button, so one
            // Event button remains.
            if (_buttons.Any(x => x.Offer.Type == offer.Type))
            {
                var old = _buttons.FirstOrDefault(x => x.Offer.Type == offer.Type);
                _buttons.Remove(old);
                old.Unlisten();
                _panel.RemoveButton(old);
            }

            _buttons.Add(button);
        }

        public void RemoveButton(TimeOffer offer)
        {
            var toRemove = _buttons.FirstOrDefault(x => x.Offer.Type == offer.Type);

            // Nothing happens when no button matches the offer's type.
            if (toRemove == null) return;
            _panel.RemoveButton(toRemove);
            _buttons.Remove(toRemove);
        }

        private void DestroyButtons()
        {
            if (_buttons == null)
                _buttons = new List<TimeOfferButton>();

            _buttons.ForEach(x => x.Unlisten());
            _buttons.ForEach(x => _panel.RemoveButton(x));
            _buttons.Clear();
        }

        public void Refresh(List<TimeOffer> activeOffers)
        {
            // Buttons whose ShopUid appears in none of the active offers are dropped. With an
            // empty list, every button is dropped.
            var old = _buttons
                .Where(x => activeOffers.All(y => y.ShopUid != x.Offer.ShopUid))
                .ToList();
            old.ForEach(x => _buttons.Remove(x));
            old.ForEach(x => _panel.RemoveButton(x));

            // New buttons take the handler the panel got from its last Listen call.
            var newOffers = activeOffers.Where(x => _buttons.All(y => y.Offer.ShopUid != x.ShopUid)).ToList();

            foreach (var offer in newOffers)
                AddButton(offer, null);
        }
    }
}
