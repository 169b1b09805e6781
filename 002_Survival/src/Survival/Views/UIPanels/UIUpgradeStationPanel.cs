using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Containers.Controllers;
using Survival.Models;
using Survival.Windows;
using Survival.Windows.Panels.NewStations;
using Survival.Widgets.UI;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Things.Models;
using Zenject;

namespace Survival.Views.UIPanels
{
	/// <summary>
	/// Upgrade dialog; only the first back button is wired.
	/// </summary>
	public class UIUpgradeStationPanel : AbstractWindowPrefab
	{
		[SerializeField]
		private DescriptionPanel _description1;

		[SerializeField]
		private UIUpgradableResultSlot[] _slots;

		[SerializeField]
		private UISimpleButton[] _back;

		[SerializeField]
		private UISimpleButton _upgrade;

		[SerializeField]
		private UpgradeStationValue[] _recipes;

		[Inject]
		private Items _items;

		public void Listen(Action onBack, Action onUpgrade)
		{
			this._upgrade.Listen(onUpgrade);
			this._back[0].Listen(onBack);
		}

		public override void Unlisten()
		{
			this._upgrade.Unlisten();
			this._back[0].Unlisten();
		}

		public void Show(string name, string level, string description, string icon, Ingredient[] ingredients, StackContainer container)
		{
			this._description1.Show(description, null, icon);
			this.SetPanel(ingredients, container);
		}

		public void SetRecipes(List<StationRecipe> recipes, List<int> timeBonuses, List<int> nextBonuses)
		{
			// Both recipe views get the same lists; _recipes must hold at least two entries.
			this._recipes[0].SetRecipes(recipes, timeBonuses, nextBonuses);
			this._recipes[1].SetRecipes(recipes, timeBonuses, nextBonuses);
		}

		private void SetPanel(Ingredient[] ingredients, StackContainer container)
		{
			this._upgrade.SetReward(container.Reward());
			for (int i = 0; i < this._slots.Length; i++)
			{
				// Items are looked up by ingredient index through the injected Items database, so
				// ingredients must cover every slot.
				Item item = this._items.Get(ingredients[i].Index);
				this._slots[i].SetSlot(item, ingredients[i], true);
			}
		}
	}
}
