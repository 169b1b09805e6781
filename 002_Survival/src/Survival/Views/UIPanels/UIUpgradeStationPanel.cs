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

		/// <summary>
		/// The upgrade table's texts: the least bonus shown, the count at which no "/max" shows, a
		/// row per recipe, what the upgrade takes, its icon, levels and time, and the hint of things
		/// missing. Close hides the window; the timer counts down a second at a time.
		/// </summary>
		public int minBonusText;
		public int maxCount;
		public List<Text> recipes = new List<Text>();
		public Text ingredientsText, levelText, upgradeTime, upgradeText;
		public Image upgradeImage;

		public new void Close() => gameObject.SetActive(false);

		public void ResetTimer() => upgradeTime.text = "00:00";

		public void DecreaseTimer()
		{
			var seconds = System.Linq.Enumerable.Aggregate(upgradeTime.text.Split(':'), 0, (s, x) => s * 60 + int.Parse(x)) - 1;
			upgradeTime.text = TimeSpan.FromSeconds(Math.Max(0, seconds)).ToString(seconds >= 3600 ? @"hh\:mm\:ss" : @"mm\:ss");
		}
	}
}
