/*
 * Window prefab with close, rate and send-mail buttons. Listen binds the three actions to them in
 * that order, and Unlisten detaches all three.
 */
using System;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace RateUs
{
    public class RateUsWindowView : AbstractWindowPrefab
    {
        [SerializeField] UISimpleButton _close;
        [SerializeField] UISimpleButton _rate;
        [SerializeField] UISimpleButton _sendMail;

        public void Listen(Action onClose, Action onRate, Action onSend)
        {
            _close.Listen(onClose);
            _rate.Listen(onRate);
            _sendMail.Listen(onSend);
        }

        public override void Unlisten()
        {
            _close.Unlisten();
            _rate.Unlisten();
            _sendMail.Unlisten();
        }
    }
}
