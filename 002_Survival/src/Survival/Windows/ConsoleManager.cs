/*
 * Shows item pickup and plain messages in the HUD console. Item messages from AddItemMessage are
 * queued as actions and drawn on the next Step. Messages from AddMessage are drawn at once through
 * the same lookup and view call. Each drawn message looks up the item in the Items database and
 * shows its icon, localized name, count and background icon. Unloading a level stops all listening
 * and drops any queued messages.
 */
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

public class ConsoleManager : IHud, IPanel, IStepable
{
	private readonly UIConsoleView _view;

	private readonly Items _db;

	private readonly LocalizationManager _localization;

	private readonly AddMessage _addMessage;

	private readonly AddItemMessage _addItemMessage;

	private readonly LocalizationSignal.OnLanguageChanged _languageChanged;

	private readonly LoadLevelManager.Signals.UnloadLevel _unloadLevel;

	/// <summary>
	/// Queued draws for item messages; Step runs every queued entry and then empties the list.
	/// </summary>
	private List<Action> _shows = new List<Action>();

	public string Uid => _view.name;

	private void SetLable()
	{
		// If the "factory" content is missing, the label is set to an empty string instead of
		// null.
		_view.Label.Value = _localization.Content("factory") ?? "";
	}

	private void Show(ThingType item, int count)
	{
		if (_localization == null)
		{
			Debug.LogError($"{item} {count} LOCALIZE NULL");
			return;
		}
		// The item and count are captured now, but the database lookup and the label refresh
		// happen only when Step runs this action.
		_shows.Add(delegate
		{
			SetLable();
			Item thingAsset = _db.GetOrNull(item);
			if (thingAsset == null)
			{
				Debug.LogError($"{_db} model {item} NOT FOUND");
				return;
			}
			_view.Show(thingAsset.Icon, _localization.Fixed(thingAsset.Name), count, thingAsset.BackgroundIcon);
		});
	}

	private void ShowNow(ThingType thing, int count)
	{
		if (_localization == null)
		{
			Debug.LogError($"{thing} {count} LOCALIZE NULL");
			return;
		}
		SetLable();
		Item thingAsset = _db.GetOrNull(thing);
		if (thingAsset == null)
		{
			Debug.LogError($"{_db} model {thing} NOT FOUND");
			return;
		}
		_view.Show(thingAsset.Icon, _localization.Fixed(thingAsset.Name), count, thingAsset.BackgroundIcon);
	}

	public void Attach(Transform parent)
	{
		_view.Attach(parent);
	}

	public void Detach()
	{
		_view.Detach();
	}

	/// <summary>
	/// An added item's message waits for the next Step; a plain message shows at once.
	/// </summary>
	public void Listen()
	{
		_addItemMessage.Listen(Show);
		_addMessage.Listen(ShowNow);
		_languageChanged.Listen(SetLable);
		_unloadLevel.Listen(OnUnloadLevel);
	}

	public void Unlisten()
	{
		_addItemMessage.Unlisten(Show);
		_addMessage.Unlisten(ShowNow);
		_languageChanged.Unlisten(SetLable);
		_unloadLevel.Unlisten(OnUnloadLevel);
	}

	/// <summary>
	/// Clearing the queue after unlistening means messages queued before the unload are never drawn
	/// in the next level.
	/// </summary>
	private void OnUnloadLevel()
	{
		Unlisten();
		lock (_shows)
		{
			_shows.Clear();
		}
	}

	public bool IsPaused => false;

	/// <summary>
	/// The queued actions run in the order they were added, and the list is cleared under the same
	/// lock; the view update then runs on every step, even with an empty queue.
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
