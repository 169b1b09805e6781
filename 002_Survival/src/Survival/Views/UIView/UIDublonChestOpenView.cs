using System;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
    /// <summary>
    /// Chest offer opened by watching a video. Several buttons close it.
    /// </summary>
    public class UIDublonChestOpenView : AbstractWindowPrefab
    {
        [SerializeField]
        private UISimpleButton[] _close;
        [SerializeField]
        private UISimpleButton _video;
        [SerializeField]
        private Text _text;

        public void Listen(Action onClose, Action onVideo)
        {
        }

        /// <summary>
        /// The text is shown as given, with no formatting applied here.
        /// </summary>
        public void SetText(string text)
        {
        }

        public override void Unlisten()
        {
        }
    }
}
