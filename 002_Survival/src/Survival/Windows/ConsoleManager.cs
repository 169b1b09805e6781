using System;
using System.Collections.Generic;
using Acme.Gui.Interfaces;
using Acme.Localization.Controllers;
using Acme.Localization.Signals;
using Spreadsheets.Stepables;
using Survival.Signals;
using Survival.Views;
using Things.Models;
using UnityEngine;

namespace Survival.Windows;

/// <summary>
/// HUD panel that shows item gain messages; queued messages are drawn on the next Step.
/// </summary>
public class ConsoleManager : IHud, IPanel, IStepable
{
	private readonly UIConsoleView _view;

	private readonly Items _db;

	private readonly LocalizationManager _localization;

	private readonly AddMessage _addMessage;

	private readonly AddItemMessage _addItemMessage;

	private readonly LocalizationSignal.OnLanguageChanged _languageChanged;

	private readonly LoadLevelManager.Signals.UnloadLevel _unloadLevel;

	private List<Action> _shows;

	public string Uid => _view.name;

	private void SetLable()
	{
		_view.Label.Value = _localization.Content("factory") ?? "";
	}

	/// <summary>
	/// Rather than updating the view right away, this queues the update; a missing asset skips only
	/// that message.
	/// </summary>
	private void Show(ThingType item, int count)
	{
		if (_localization == null)
		{
			Debug.LogError($"{item} {count} LOCALIZE NULL");
			return;
		}
		// Each queued entry writes to the same view fields, so when several run in one Step the
		// last one remains visible.
		_shows.Add(delegate
		{
			_view.Label.SetActive();
			ThingView thingAsset = _db.GetThingAsset((int)item);
			if (thingAsset == null)
			{
				Debug.LogError($"{_db} model {item} NOT FOUND");
				return;
			}
			_view.Item.text = _localization.Fixed(thingAsset.Name);
			_view.Count.text = _localization.Countable(count);
			_view.Icon.sprite = thingAsset.Icons.GetIcon();
			_view.ShowByType(2);
		});
	}

	/// <summary>
	/// Same display as Show but immediate; it also refreshes the label from localization.
	/// </summary>
	private void ShowNow(ThingType thing, int count)
	{
		if (_localization == null)
		{
			Debug.LogError($"{thing} {count} LOCALIZE NULL");
			return;
		}
		SetLable();
		ThingView thingAsset = _db.GetThingAsset((int)thing);
		if (thingAsset == null)
		{
			Debug.LogError($"{_db} model {thing} NOT FOUND");
			return;
		}
		_view.Item.text = _localization.Fixed(thingAsset.Name);
		_view.Count.text = _localization.Countable(count);
		_view.Icon.sprite = thingAsset.Icons.GetIcon();
		_view.ShowByType(2);
	}

	public void Attach(Transform parent)
	{
	}

	public void Detach()
	{
	}

	public void Listen()
	{
	}

	public void Unlisten()
	{
	}

	private void OnUnloadLevel()
	{
	}

	public bool IsPaused => false;

	/// <summary>
	/// Queued actions run under a lock on the list and are then cleared, so each one runs only
	/// once.
	/// </summary>
	public void Step()
	{
		lock (_shows)
		{
			_shows.ForEach(delegate(Action x)
			{
				x();
			});
			_shows.Clear();
		}
		_view.UpdateAsync();
	}
}
