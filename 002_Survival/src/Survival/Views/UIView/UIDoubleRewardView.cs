using System;
using Acme.Gui.Abstractions;
using Containers;
using Containers.Models;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using UnityEngine;
using Zenject;

namespace Survival.Views.UIView
{
    /// <summary>
    /// Window with container displays, several close buttons and one video button. Listen wires the
    /// video action to the video button and the same close action to every close button, and
    /// Unlisten releases them all. ShowVideoButton hides or shows the video button by toggling its
    /// game object.
    /// </summary>
    public class UIDoubleRewardView : AbstractWindowPrefab
    {
        [SerializeField]
        private UIDragContainerDisplay[] _containers;
        [SerializeField]
        private UISimpleButton[] _closeButtons;
        [SerializeField]
        private UISimpleButton _videoButton;

        /// <summary>
        /// Filled by Zenject injection, not from the inspector.
        /// </summary>
        [Inject]
        private DiContainer _di;

        public void Listen(Action onVideo, Action onClose)
        {
            _videoButton.Listen(onVideo);
            // An empty _closeButtons array leaves the window with no close action.
            foreach (var button in _closeButtons)
                button.Listen(onClose);
        }

        public void ShowVideoButton(bool show)
        {
            // Hiding the button does not remove its listener; Unlisten does that.
            _videoButton.gameObject.SetActive(show);
        }

        public override void Unlisten()
        {
            _videoButton.Unlisten();
            foreach (var button in _closeButtons)
                button.Unlisten();
        }

        public void SetInventory(IStorage storage)
        {
        }

        public void FillContainers(Storage storage)
        {
        }

        public void ClearContainers()
        {
        }

        public void Refresh()
        {
        }
    }
}
