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
    }
}
