/*
 * A free coins HUD panel. It passes its button to a callback, shows a number as text, and Show
 * switches its whole GameObject on or off.
 */
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.ShowFreeCoins
{
    public class ShowFreeCoinsPanel : AbstractPanel
    {
        [SerializeField] private Text _count;
        [SerializeField] private UISimpleButton _button;

        public void Listen(Action onButton)
        {
            _button.Listen(onButton);
        }

        public override void Unlisten()
        {
            _button.Unlisten();
        }

        public void Set(int moneyValue)
        {
            _count.text = moneyValue.ToString();
        }

        public void Show(bool cond)
        {
            gameObject.SetActive(cond);
        }
    }
}
