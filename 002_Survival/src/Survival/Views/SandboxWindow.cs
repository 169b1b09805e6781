/*
 * A sliding pop-up window with a play button and a close button. Listen binds one callback to each
 * button, and Unlisten clears both. The Close and Play properties expose the underlying UI buttons
 * so other code can reach them directly.
 */
using System;
using Acme.Analytics;
using Acme.Cloud;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Localization;
using Acme.Localization.Controllers;
using Adrvertise;
using Advertising;
using Advertising.Enums;
using Advertising.Interfaces;
using AssetBundleLoader;
using AssetBundleLoader.Old;
using DefaultNamespace;
using DefaultNamespace.ModernShop;
using GoogleMobileAds.Api;
using LoadLevelManager;
using Statistics;
using Statistics.Signals;
using Survival;
using Survival.Controllers;
using Survival.Interfaces;
using Survival.Map;
using Survival.Signals;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Survival.Views
{
	public class SandboxWindow : SlidingWindowPrefab, IPopUp
	{
		public void Listen(Action onClose, Action onPlay)
		{
			_closeButton.Listen(onClose);
			_playButton.Listen(onPlay);
		}

		/// <summary>
		/// Overrides the base window's unlisten. It calls RemoveAll on both buttons instead of
		/// removing the two actions that were passed to Listen.
		/// </summary>
		public override void Unlisten()
		{
			_closeButton.RemoveAll();
			_playButton.RemoveAll();
		}

		public SandboxWindow()
		{
		}

		[SerializeField]
		private UISimpleButton _playButton;

		[SerializeField]
		private UISimpleButton _closeButton;

		/// <summary>
		/// The close and play buttons' UI buttons, for listeners added beside Listen's.
		/// </summary>
		public Button Close => _closeButton.Button;

		public Button Play => _playButton.Button;
	}
}
