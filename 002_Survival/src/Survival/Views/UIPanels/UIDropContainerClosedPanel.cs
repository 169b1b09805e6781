using System;
using Acme.Gui.Abstractions;
using Containers;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIPanels
{
    /// <summary>
    /// Panel for a closed container, which offers a break by video or by axe.
    /// </summary>
    public class UIDropContainerClosedPanel : AbstractPanel
    {
        [SerializeField] private Text _header;

        [SerializeField] private UISimpleButton _onBreakVideo;
        [SerializeField] private UISimpleButton _onBreakAxe;

        [SerializeField] private UIDragContainerDisplay _inventory;

        public void Set(IStorage storage)
        {
        }

        public void Listen(Action onBreak, Action onBreakAxe)
        {
        }

        public void SetParameters(string header)
        {
        }

        /// <summary>
        /// Only the video option has a visibility switch; the axe button stays as laid out.
        /// </summary>
        public void SetVideoButtonVisible(bool visible)
        {
        }

        /// <summary>
        /// The one button that breaks the shell (by axe or by video) with its text, and the header's text
        /// as a row.
        /// </summary>
        [SerializeField] private Button _breakShell;
        [SerializeField] private Text _textBtnBreak;

        public Button BreakShell => _breakShell;
        public Text TextBtnBreak => _textBtnBreak;
        public UIDropContainerClosedPanel Text => this;

        public void Row(string text) => _header.text = text;
    }
}
