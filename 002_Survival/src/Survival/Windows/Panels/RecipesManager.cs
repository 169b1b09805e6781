/*
 * Builds recipes from the "Items" spreadsheet and shows them in a recipes panel. Listen creates
 * each item prefab for a moment to read its archetype and ingredient components. It keeps the
 * visible ingredient sets that have zero CountStashes as recipes, sorts them by archetype key and
 * wires the slot callbacks. OnSlot fills the first two slots for the chosen recipe, FocusOnRecipie
 * rebuilds and selects by archetype Uid, and Unlisten releases the slots and deletes the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Extensions;
using Acme.Gui.Interfaces;
using Observer;
using Observer.Interfaces;
using Survival.Interfaces;
using Survival.Signals;
using Survival.Views.Panels;
using Things.Models;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels
{
	public partial class RecipesManager : ICrafting, IPanel
	{
		public string Uid
		{
			get
			{
				return this._view.Uid;
			}
		}

		public void Attach(Transform parent)
		{
			this._view.Attach(parent);
		}

		public void Detach()
		{
			this._view.Detach();
		}

		public void Listen()
		{
			try
			{
				SpreadsheetItems spreadsheetItems = this._observerManager.DataBySpreadsheetName<SpreadsheetItems>("Items");
				if (spreadsheetItems == null)
				{
					Debug.LogError("SpreadsheetItems is missing.");
				}
				else
				{
					// Clearing first stops a repeated Listen, such as the one from FocusOnRecipie,
					// from adding recipes twice.
					this._recipes.Clear();
					if (spreadsheetItems.Items != null && spreadsheetItems.Items.Any<SpreadsheetItem>())
					{
						for (int i = 0; i < spreadsheetItems.Items.Length; i++)
						{
							SpreadsheetItem spreadsheetItem = spreadsheetItems.Items[i];
							if (spreadsheetItem.Prefab != null)
							{
								// The instance exists only to read its components and is destroyed
								// once the loop is done.
								GameObject instance = global::UnityEngine.Object.Instantiate<GameObject>(spreadsheetItem.Prefab);
								IFactoryArchetype archetype = instance.GetComponentInChildren<ArchetypeController>().Archetype;
								IEnumerable<IFactoryIngredients> factoryIngredients = instance.GetComponents<IFactoryIngredients>();
								foreach (IFactoryIngredients ingredients in factoryIngredients)
								{
									if (ingredients.CountStashes == 0 && ingredients.IsVisible)
									{
										ProviderReference ingrediets = ingredients.Ingrediets;
										this._recipes.Add(new Things.Models.Recipe(archetype.Item, ingrediets, ingredients));
									}
								}
								global::UnityEngine.Object.Destroy(instance);
							}
						}
						// The sorted order sets the indices that slot callbacks pass to OnSlot.
						this._recipes.Sort((Things.Models.Recipe a, Things.Models.Recipe b) => a.Archetype.Key.CompareTo(b.Archetype.Key));
						// With _index set to 0, a call to OnSlot(0) does nothing until another
						// index has been selected.
						this._index = 0;
						this._view.Create();
						this._isCrafting = this._observerManager.CreateOf<bool>().Lite(false);
						this._view.Listen(this._isCrafting);
						// Callbacks are wired for as many slots as there are recipes, so the view
						// needs at least that many slots.
						for (int j = 0; j < this._recipes.Count; j++)
						{
							this._view.Slots[j].Listen(new Action<int>(this.OnSlot));
						}
					}
				}
			}
			catch (Exception ex)
			{
				Debug.LogError(ex);
			}
		}

		public void Unlisten()
		{
			this._view.Unlisten(this._isCrafting);
			foreach (IUICraftingController slot in this._view.Slots)
			{
				slot.Unlisten();
			}
			this._view.Delete();
		}

		/// <summary>
		/// Choosing the current index does nothing. Otherwise every slot stops listening, slot 0
		/// gets a factory for the chosen recipe and slot 1 gets one for all recipes.
		/// </summary>
		private void OnSlot(int index)
		{
			try
			{
				if (index != this._index)
				{
					for (int i = 0; i < this._view.Slots.Length; i++)
					{
						this._view.Slots[i].Unlisten();
					}
					Things.Models.Recipe recipe = this._recipes[index];
					IFactoryController factory = new FactoryController(new Things.Models.Recipe[]
					{
						recipe
					});
					this._view.Slots[0].Fill(factory);
					IFactoryController allRecipesFactory = new FactoryController(this._recipes.ToArray());
					this._view.Slots[1].Fill(allRecipesFactory);
					this._index = index;
				}
			}
			catch (Exception ex)
			{
				Debug.LogError(ex);
			}
		}

		public void FocusOnRecipie(string value)
		{
			WidgetAudio._indeshniho = true;
			try
			{
				// Matches the string form of each archetype Uid against the value. With no match,
				// nothing is rebuilt.
				int index = this._recipes.FindIndex((Things.Models.Recipe f) => f.Archetype.Uid.ToString() == value);
				if (index != -1)
				{
					// Listen resets _index to 0 after rebuilding the list, so the recipe is
					// selected only after it.
					this.Listen();
					this.OnSlot(index);
				}
			}
			catch (Exception ex)
			{
			}
		}

		private readonly UIRecipesPanel _view;

		private readonly RecipeSelect _onSelect;

		private readonly ObserverManager _observerManager;

		private readonly List<Things.Models.Recipe> _recipes;

		private int _index;

		private IObserverLite<bool> _isCrafting;
	}
}
