using System;
using Acme.Core.Controllers;
using Acme.Gui.Abstractions;
using Acme.Gui.Behaviours;
using Survival.Core;
using Survival.CraftThingModul.Intefaces;
using Survival.CraftThingModul.Models;
using Survival.CraftThingModul.Models.Additional.Combinations;
using Survival.CraftThingModul.Models.Data;
using Survival.CraftThingModul.Models.Data.MetamorphoseBlockModel;
using Survival.CraftThingModul.Models.Data.ThingBaseModels;
using Survival.CraftThingModul.Models.Data.ThingBuffsModel;
using Survival.CraftwindowModul.Holders;
using Survival.DayNightModel.Models;
using Survival.DefinitionsModul.Models;
using Survival.Engine.Core;
using Survival.Engine.Helpers;
using Survival.Exceptions;
using Survival.Extensions;
using Survival.Gaming.Abstract.Managers;
using Survival.GameRequestsModul;
using Survival.GameRequestsModul.Models;
using Survival.GameRequestsModul.Models.AuthRequests;
using Survival.GameRequestsModul.Models.SaveRequsests;
using Survival.GameResources;
using Survival.GameResources.Models;
using Survival.Hero;
using Survival.Hero.Savers;
using Survival.HordeModul.Models;
using Survival.Libraries;
using Survival.Managers;
using Survival.Managers.Billing.Interfaces;
using Survival.Managers.Billing.Models;
using Survival.Models;
using Survival.Models.BlockTank;
using Survival.Models.Player;
using Survival.Models.Settings;
using Survival.MoneyModul.Helpers;
using Survival.MoneyModul.Interfaces;
using Survival.NarratorModul.Managers;
using Survival.NarratorModul.Managers.Interfaces;
using Survival.Prefabs.Ui.View.Worlds;
using Survival.Providers;
using Survival.Science;
using Survival.Services;
using Survival.Services.Ad;
using Survival.Services.Analytics;
using Survival.Services.BugLogger;
using Survival.Services.Client;
using Survival.SpawnableObjectModul.Models;
using Survival.Tricks;
using Survival.TutorialModul.Managers;
using Survival.Widgets.UI;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Input;
using Survival.Windows.Interfaces;
using Survival.Windows.Panels.AdditionalModel;
using Survival.Windows.Panels.MarketNewModel.Abstractions;
using Survival.Windows.Panels.MarketNewModel.Managers;
using Survival.Windows.Panels.MarketNewModel.Models;
using Survival.WorldNetworkModul.Models.ActionModels;
using Survival.WorldNetworkModul.Models.GameModels;
using Survival.WorldNetworkModul.WorldCustomizerModul.Models;
using UnityEngine;

namespace Survival.Views.UIView
{
	/// <summary>
	/// Base for windows that slide in. EndTutorWindow and PurchaseDonePopup derive from it and
	/// inherit its Show and Unlisten.
	/// </summary>
	public class SlidingWindowPrefab : AbstractWindowPrefab
	{
		/// <summary>
		/// Overridden here and again in EndTutorWindow and PurchaseDonePopup, so those overrides
		/// are expected to chain to this one.
		/// </summary>
		public override void Unlisten()
		{
		}

		/// <summary>
		/// Overrides the base Show and has a private SetCurrentCanvas helper, so a derived window
		/// can override Show but should not skip the canvas step.
		/// </summary>
		public override void Show(Action listen)
		{
		}

		private void SetCurrentCanvas()
		{
		}
	}
}
