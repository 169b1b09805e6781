/*
 * Alert window that shows a health number and wires its close, ok and canopy buttons to callbacks,
 * while ShowButton picks which of those buttons are visible.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;

namespace Survival.Views.UIView
{
    public class UIHpAlertView : AbstractWindowPrefab
    {
        [SerializeField] private UISimpleButton _close;
        [SerializeField] private UISimpleButton _canopy;
        [SerializeField] private UISimpleButton _ok;
        [SerializeField] private Text _hpText;

        public void Listen(Action onClose, Action onInventory)
        {
            _close.Listen(onClose);
            _canopy.Listen(onInventory);
            // Ok and close both run onClose, so either one dismisses the window the same way.
            _ok.Listen(onClose);
        }

        public override void Unlisten()
        {
            _close.Unlisten();
            _canopy.Unlisten();
            _ok.Unlisten();
        }

        public void SetHp(int count)
        {
            _hpText.text = count.ToString();
        }

        public void ShowButton(bool canopyShow)
        {
            // True shows canopy and ok and hides close; false leaves only close visible.
            _canopy.gameObject.SetActive(canopyShow);
            _close.gameObject.SetActive(!canopyShow);
            _ok.gameObject.SetActive(canopyShow);
        }
    }
}
