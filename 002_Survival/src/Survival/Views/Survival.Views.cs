using System;
using Acme.Advertisement;
using Acme.Advertisement.Enums;
using Acme.Analytics;
using Acme.Cloud;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Localization;
using Acme.Localization.Controllers;
using Acme.Sound;
using Adrvertise;
using Adrvertise.Progress;
using Advertising;
using Advertising.Enums;
using Advertising.Interfaces;
using Advertising.Video;
using AssetBundleLoader;
using AssetBundleLoader.Old;
using Boosters;
using GarvaRix.Services;
using DefaultNamespace;
using DefaultNamespace.ModernShop;
using Firebase.Analytics;
using Firebase.Extensions;
using GoogleMobileAds.Api;
using LoadLevelManager;
using Modules.Firebase;
using Proyecto26;
using RSG;
using Schematics.Images;
using Statistics;
using Statistics.Signals;
using Statistics.Signals.Server;
using Survival;
using Survival.Abstractions;
using Survival.Bars;
using Survival.Building.Backpack;
using Survival.Controllers;
using Survival.Controllers.BehaviourTree;
using Survival.Controllers.EnemyControllers;
using Survival.Controllers.Vfx;
using Survival.Detections;
using Survival.Events.Integration;
using Survival.Factories.Effects;
using Survival.Factories.EntityFactory;
using Survival.Factories.InventoryFactory;
using Survival.Interfaces;
using Survival.Inventories;
using Survival.Inventories.Abstractions;
using Survival.Inventories.Decorators;
using Survival.Inventories.Enums;
using Survival.Inventories.Models;
using Survival.Localization.Controllers;
using Survival.Map;
using Survival.MersenneTwister;
using Survival.Mission;
using Survival.Models.ModernShop;
using Survival.NPCManager.NPC.Signals;
using Survival.Platform;
using Survival.Popups;
using Survival.Save.Mapper;
using Survival.Screens;
using Survival.SessionPlatform;
using Survival.Signals;
using Survival.Utilities;
using Survival.Views.Interfaces;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Survival.Views
{
	/// <summary>
	/// Popup with a close and a play button; the caller supplies both handlers through Listen and
	/// clears them with Unlisten.
	/// </summary>
	public class SandboxWindow : SlidingWindowPrefab, IPopUp
	{
		/// <summary>
		/// Each call adds handlers; call Unlisten before listening again, or one click runs every
		/// handler that was added.
		/// </summary>
		public void Listen(Action onClose, Action onPlay)
		{
			_closeButton.Listen(onClose);
			_playButton.Listen(onPlay);
		}

		/// <summary>
		/// Clears every handler on both buttons, not only the ones passed to Listen, so call it
		/// when the popup closes.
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
	}
}
