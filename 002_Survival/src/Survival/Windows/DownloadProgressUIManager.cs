/*
 * Drives the HUD button for asset bundle downloads. RefreshProgress picks the view's button for
 * the current progress state and labels it. The view's open demand opens the progress panel
 * window, and the show and hide calls toggle the whole view.
 */
using System;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using AssetBundleLoader.DownloadManager;
using AssetBundleLoader.ProgressView;
using JetBrains.Annotations;
using Survival.Controllers;
using Survival.Localization;
using Survival.Models;
using Survival.Signals;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;

namespace Survival.Windows
{
    public class DownloadProgressUIManager : IHud, IPanel, AssetBundleLoader.ProgressView.IProgressView
    {
        [NotNull]
        private readonly DownloadProgressUIView _view;

        [NotNull] private readonly WindowsController _windows;
        /// <summary>
        /// Starts at NoUpdates; RefreshProgress reads it to choose both the button and its label.
        /// </summary>
        [NotNull] private ProgressState _currentState = ProgressState.NoUpdates;

        [CanBeNull] private UISimpleButton _button;

        /// <summary>
        /// The panel's Uid is the view object's name.
        /// </summary>
        public string Uid => _view.name;

        public static string NEED_TO_UPDATE_KEY => DownloadProgressUIView.NEED_TO_UPDATE_KEY;

        public void Attach(Transform parent)
        {
            _view.Attach(parent);
        }

        public void Detach()
        {
            _view.Detach();
        }

        public void Listen()
        {
            _view.OnOpenWindowDemand.Subscribe(OpenProgressWindow);
        }

        public void Unlisten()
        {
            _view.OnOpenWindowDemand.Unsubscribe(OpenProgressWindow);
        }

        private void Hide()
        {
            _button?.Hide();
        }

        public void RefreshProgress([CanBeNull] ProgressInfo info)
        {
            _button = _view.GetButton(_currentState);
            // A state without a button ends the refresh before any label is set.
            if(_button == null)
            {
                Hide();
                return;
            }

            // DownloadingUpdates shows the downloading text, a space and info's percent, so info
            // is read only in that state. UpdateDownloaded shows the ready-to-install text, and
            // every other state shows the update-available text.
            _button.TextComponent.Component.text = _currentState == ProgressState.DownloadingUpdates
                                                        ? LocalizedText.SectionGame(LocalizedTextKeys.INFO_WINDOW_BUTTON_UPDATE_DOWNLOADING) +
                                                          " " + info.PercentText()
                                                        : _currentState == ProgressState.UpdateDownloaded
                                                            ? LocalizedText.SectionGame(LocalizedTextKeys.INFO_WINDOW_BUTTON_READY_TO_INSTALL)
                                                            : LocalizedText.SectionGame(LocalizedTextKeys.INFO_WINDOW_BUTTON_UPDATE_AVAILABLE);
        }

        public void ShowProgressAnim()
        {
            _view.Show();
        }

        public void HideProgressAnim()
        {
            _view.Hide();
        }

        private void OpenProgressWindow()
        {
            // The progress panel opens with null data.
            _windows.Open<AssetBundleLoader.ProgressView.Windows.ProgressPanelManager>(null);
        }
    }
}
