/*
 * Lists a station's finished recipes and resets a recipe the station's level allows. SetStation
 * must run first. It stores the station and the chosen recipe uid, sets up the view, fills
 * _recipes through SetRecipes, and then turns the uid into an index in that list. OnLowLevel
 * selects by index and then asks OnReset to dispatch a reset for a recipe at or below the
 * station's level.
 */
using System;
using System.Collections.Generic;
using Statistics.Signals;
using Survival.Interfaces;
using Survival.Gui;
using Survival.Models;
using Survival.Signals;
using Survival.Views.Panels;
using UnityEngine;

namespace Survival.Windows.Panels
{
	public class RecipesUpgradableManager : ICrafting, Acme.Gui.Interfaces.IPanel
	{
		private readonly UIRecipesUpgradablePanel _view;

		private readonly StationRecipeSelect _onSelect;

		private readonly StationRecipeReset _recipeReset;

		private readonly StatisticsAdd _statisticsAdd;

		private StationInstance _station;

		private List<StationRecipe> _recipes;

		private string _selectRecept;

		private bool _isListen;

		private GameObject _panel;

		public string Uid { get; }

		public void Attach(Transform parent)
		{
			_panel = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("gui2/Views/UIView/4. Recipes/UIRecipesUpgradablePanelGroup"), parent);
		}

		public void Detach()
		{
			if (_panel != null)
			{
				UnityEngine.Object.Destroy(_panel);
				_panel = null;
			}
		}

		public void Listen()
		{
			if (_isListen)
			{
				return;
			}
			_isListen = true;
		}

		public void SetRecipes()
		{
			if (_station == null)
			{
				return;
			}
			// The list is cleared and refilled, so uid lookups and OnReset use the same recipes
			// the view is shown.
			_recipes.Clear();
			_recipes.AddRange(_station.Station.GetRecipesDone());
			_view.ReceptView.Show(_station.Station.GetRecipesDone(), _station.Level, _station.Station.debugName, _station.Station.Category);
		}

		public void Unlisten()
		{
			if (!_isListen)
			{
				return;
			}
			_isListen = false;
		}

		private void OnSlot(int index)
		{
			if (GuiController.Instance.CurrentScreenUid != ScreenUid.Camp)
			{
				return;
			}
		}

		private void OnLowLevel(int index)
		{
			SelectRecept(index);
			OnReset();
		}

		/// <summary>
		/// Keeps the last match in list order, not the highest level. With levels 1, 3, 2 and
		/// station level 2, the recipe at index 2 is reset. Nothing is dispatched when no recipe
		/// qualifies, and _station must already be set by SetStation.
		/// </summary>
		private void OnReset()
		{
			StationRecipe stationRecipe = null;
			for (int i = 0; i < _recipes.Count; i++)
			{
				if (_recipes[i].level <= _station.Level)
				{
					stationRecipe = _recipes[i];
				}
			}
			if (stationRecipe != null)
			{
				_recipeReset.Dispatch(stationRecipe.uid);
			}
		}

		public void SetStation(StationInstance value, string selectRecept)
		{
			_station = value;
			_selectRecept = selectRecept;
			_view.ReceptView.Init();
			SetRecipes();
			SelectRecept(_selectRecept);
		}

		public void SelectRecept(string uid)
		{
			// FindIndex gives -1 when no recipe has this uid, and that -1 is passed to the view
			// unchanged.
			int receptIndex = _recipes.FindIndex(x => x.uid == uid);
			_view.ReceptView.SelectRecept(receptIndex);
		}

		public void SelectRecept(int index)
		{
			_view.ReceptView.SelectRecept(index);
		}
	}
}
