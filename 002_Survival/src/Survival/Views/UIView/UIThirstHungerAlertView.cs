/*
 * Alert window that shows thirst and hunger counts, each tinted with a given color on both its
 * text and its icon. It has close, net and rain buttons. Listen adds the callbacks with +=, so
 * calling it twice fires each handler twice. Unlisten resets each button's event to default, which
 * removes every subscriber, not only those from Listen.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Acme.Gui.Abstractions;

namespace Survival.Views.UIView
{
    public class UIThirstHungerAlertView : AbstractWindowPrefab
    {
        [SerializeField] private UISimpleButton _close;
        [SerializeField] private UISimpleButton _net;
        [SerializeField] private UISimpleButton _rain;

        [SerializeField] private Image _thirstImage;
        [SerializeField] private Text _thirstText;

        [SerializeField] private Image _hungerImage;
        [SerializeField] private Text _hungerText;

        public void Listen(Action onClose, Action onNet, Action onRain)
        {
            _close.PointerClick += onClose;
            _net.PointerClick += onNet;
            _rain.PointerClick += onRain;
        }

        public override void Unlisten()
        {
            _net.PointerClick = default;
            _close.PointerClick = default;
            _rain.PointerClick = default;
        }

        public void SetHunger(int count, Color color)
        {
            _hungerText.text = count.ToString();
            _hungerText.color = color;
            _hungerImage.color = color;
        }

        public void SetThirst(int count, Color color)
        {
            _thirstText.color = color;
            _thirstImage.color = color;
            _thirstText.text = count.ToString();
        }
    }
}
