/*
 * Wires the zoom-out and home buttons to caller-supplied actions and subscribes to the start and
 * stop events of a touchpad among this panel's children. Unlisten clears both buttons and removes
 * those handlers, so Listen must run first. Start attaches the panel when Unity starts it.
 */
using Acme.Gui.Abstractions;
using Acme.Joys;
using Acme.Localization.Controllers;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Controll;
using UnityEngine;
using Survival;
using System.Collections.Generic;
using System;


namespace Survival.Map
{
    public class CameraPanel : AbstractPanel
    {
        [SerializeField] private UISimpleButton _zoomOutButton;
        [SerializeField] private UISimpleButton _homeButton;

        private List<LocationView> _locations;

        private LocalizationManager _localization;

        private bool _isPlaying;
        private JoysPlayer _player;

        private UITouchpad PanView;

        private void Start()
        {
            Attach();
        }

        public void Init(JoysPlayer player)
        {
            _player = player;
        }

        public void Listen(Action onZoomOut, Action home)
        {
            _zoomOutButton.OnClick(onZoomOut);
            _homeButton.OnClick(home);

            _localization = LocalizationManager.Instance;

            // Passing true lets the lookup find a touchpad that is inactive. PanView is assigned
            // only here, and Unlisten relies on it.
            PanView = transform.GetComponentInChildren<UITouchpad>(true);
            PanView.onStart.AddListener(DisableScroll);
            PanView.onStop.AddListener(EnableScroll);
        }

        public override void Unlisten()
        {
            _zoomOutButton.Clear();
            _homeButton.Clear();
            PanView.onStart.RemoveListener(DisableScroll);
            PanView.onStop.RemoveListener(EnableScroll);
        }

        public void EnableScroll()
        {
        }

        public void DisableScroll()
        {
        }

        /// <summary>
        /// Shows or hides the zoom-out button's whole GameObject.
        /// </summary>
        public void ActiveZoomButton(bool active)
        {
            _zoomOutButton.gameObject.SetActive(active);
        }
    }
}
