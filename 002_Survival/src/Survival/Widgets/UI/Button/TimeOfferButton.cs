using System;
using Acme.Utils;
using DefaultNamespace.TimeOffers;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.UI.Button
{
    /// <summary>
    /// Timed offer button showing an icon and the remaining time.
    /// </summary>
    public class TimeOfferButton : UISimpleButton
    {
        [SerializeField] private Image _icon;
        [SerializeField] private Text _timer;

        private string _uid;
        private Action<string> _onClick;

        public string Uid => _uid;

        public void SetIcon(string icon)
        {
            _icon.sprite = Resources.Load<Sprite>($"CraftedItems/{icon}");
        }

        public void SetTime(long time)
        {
            // time.Time() comes from Acme.Utils and does the formatting.
            _timer.text = time.Time();
        }

        /// <summary>
        /// The offer the button stands for.
        /// </summary>
        public TimeOffer Offer { get; private set; }

        /// <summary>
        /// Shows the offer's icon; the button stands for the offer's shop uid.
        /// </summary>
        public void SetOffer(TimeOffer offer)
        {
            Offer = offer;
            _uid = offer.ShopUid;
            SetIcon(offer.Icon);
        }

        /// <summary>
        /// Keeps the handler that Listen hands the offer's uid to.
        /// </summary>
        public void SetAction(Action<string> onClick) => _onClick = onClick;

        /// <summary>
        /// A click hands the offer's uid to the handler kept by SetAction.
        /// </summary>
        public void Listen() => Listen(() => _onClick?.Invoke(_uid));
    }
}
