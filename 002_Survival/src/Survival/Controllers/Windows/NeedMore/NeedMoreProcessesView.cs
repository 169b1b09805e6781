/*
 * The need-more-processes view prints a count over a maximum and switches the cancel button's
 * caption depending on whether OK is shown. It forwards clicks on close, cancel and OK to the
 * caller's actions until Unlisten clears them.
 */
using System;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Controllers.Windows.NeedMore
{
    public class NeedMoreProcessesView : SlidingWindowPrefab
    {
        /// <summary>
        /// Protected so subclasses of this view can reach the buttons.
        /// </summary>
        [SerializeField] protected UISimpleButton _close;
        [SerializeField] protected UISimpleButton _cancel;
        [SerializeField] protected UISimpleButton _ok;

        [SerializeField] private Text _noProcesses;
        [SerializeField] private Text _counts;
        [SerializeField] private Text _question;
        [Inject] private LocalizationManager _localization;

        public void SetParameters(int count, int max)
        {
            // For example, count 2 and max 5 give "2/5".
            _counts.text = $"{count}/{max}";
        }

        /// <summary>
        /// With OK visible, the cancel button offers going back; without it, it reads plain cancel.
        /// </summary>
        public void ShowUpButton(bool show)
        {
            _ok.gameObject.SetActive(show);
            if (show)
            {
                _cancel.SetText(UIText.GoBack);
            }
            else
            {
                _cancel.SetText(UIText.Cancel);
            }
        }
        
        public void ShowNoProcessesText(bool show, int current)
        {
        }

        public void Listen(Action onClose, Action onCancel, Action onOk)
        {
            // Each action is wrapped in a lambda and called when its button fires.
            _close.AddListenerHandler(() => onClose());
            _cancel.AddListenerHandler(() => onCancel());
            _ok.AddListenerHandler(() => onOk());
        }

        public override void Unlisten()
        {
            _close.RemoveAllListeners();
            _cancel.RemoveAllListeners();
            _ok.RemoveAllListeners();
        }
    }
}
