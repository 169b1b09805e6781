/*
 * Drives step-by-step interactions with world objects that announce themselves by uid through an
 * interaction signal. Each signal is matched to an InteractionObjectComponent, first in the static
 * component list and otherwise by a scene-wide search. A born component gets its model data, its
 * repeat steps and a map marker. Entering its area runs the current step's rule: give and take
 * parse "key;count|key;count" strings into _items (what the object hands out) and _have (what it
 * requires), then open a backpack panel whose callbacks, ObjectGiveItem and ObjectTakeItem, move
 * the items and advance the step. When no step is left, the marker and the component are dropped.
 * Initialize must run before any signal, since it creates the collections and subscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InteractionObjects.Model;
using Markers.Models;
using Containers.Controllers;
using DefaultNamespace;
using Markers.Signals;
using UnityEngine;



namespace InteractionObjects
{
	public class InteractionManager : Zenject.IInitializable
	{
		public List<InteractionObjectComponent> MyComponents { get { return _myComponents; } }
		public Dictionary<string, int> Items { get { return _items; } }
		public Dictionary<string, int> Have { get { return _have; } }
		public InteractionObjectComponent CurrentObject { get { return _currentObject; } }

		/// <summary>
		/// Returns the events of the current object's present step, so a current object must be set
		/// first.
		/// </summary>
		public EventsByRules GetCurrentEvent()
		{
			return CurrentObject.GetEvents();
		}

		private readonly ListenMarker _listenMarker;
		private readonly UnlistenMarker _unlistenMarker;

		private readonly InteractionObjectsInstaller.InteractionSignal _interactionSignal;
		private readonly InteractionObjectsModel _model;
		private readonly Statistics.Signals.StatisticsInc _statisticsInc;
		private readonly Statistics.Signals.StatisticsAdd _statisticsAdd;
		private readonly Transitions _transitions;
		private readonly StackContainer _backpack;
		private readonly Other.Opening _opening;
		private readonly Survival.Signals.RemoveItem _removeItem;
		private readonly AlertsShow _alertsShow;

		private List<InteractionObjectComponent> _myComponents;
		/// <summary>
		/// Registered markers keyed by component uid, so each uid is listened to at most once and
		/// can be unlistened later.
		/// </summary>
		private Dictionary<string, Markers.Models.Marker> _markers;

		private InteractionObjectComponent _currentObject;
		/// <summary>
		/// What the current object hands out, as item key to count; emptied once given.
		/// </summary>
		private Dictionary<string, int> _items;
		/// <summary>
		/// What the current object requires from the backpack, as item key to count; emptied once
		/// taken.
		/// </summary>
		private Dictionary<string, int> _have;

		/// <summary>
		/// Data is looked up by uid for every action, even though only born and came-to-area use
		/// it.
		/// </summary>
		private void OnSignalFromComponent(InteractionObjectComponent component, InteractionAction action)
		{
			var data = _model.Get(component.Uid);
			switch (action)
			{
				case InteractionAction.IWasBorn:
					component.SetData(data);
					if (!_myComponents.Contains(component))
						_myComponents.Add(component);
					// A component without model data is still tracked, but it gets no repeats and
					// no marker.
					if (data == null)
						return;
					CreateRepeats(data, component);
					CreateMarker(component);
					break;
				case InteractionAction.CameToArea:
					var events = component.GetEvents();
					if (events == null)
						return;
					// Set before the rule runs, so the window callbacks and NextStep act on this
					// object.
					_currentObject = component;
					switch (events.Rule)
					{
						case InteractionRules.Give:
							ItemAction(null, events.Have, data);
							break;
						case InteractionRules.Take:
							ItemAction(events.Have, null, data);
							break;
						case InteractionRules.LongUnlock:
							LongUnlock(events.Event);
							break;
						// NothingDo leaves the step where it is, so entering the area again
						// repeats the same step.
						case InteractionRules.NothingDo:
							break;
						// Any other rule counts its event and advances straight away, with no
						// window opened.
						default:
							SendEvent(events.Event);
							NextStep();
							break;
					}
					break;
				case InteractionAction.IDestroyed:
					EndObjectInteraction(component);
					break;
			}
		}

		private void CreateRepeats(InteractionObject data, InteractionObjectComponent component)
		{
			// Cleared first, so a second born signal does not add the steps again. For events with
			// Repeat values 0, 2, 0, 1, steps 1 and 3 are added.
			component.ClearRepeats();
			for (var step = 0; step < data.Events.Count; step++)
			{
				if (data.Events[step].Repeat > 0)
					component.AddRepeatsInSteps(step);
			}
		}

		private void SendEvent(string dataEvent)
		{
			if (!string.IsNullOrEmpty(dataEvent))
				_statisticsInc.Invoke(dataEvent);
		}

		private void OnMarkerClick(InteractionObjectComponent component)
		{
			_currentObject = component;
		}

		private void LongUnlock(string lockUid)
		{
			// The lock uid is stored in a static field of LongUnlockManager before the panel
			// opens; the step does not advance here.
			InteractionObjects.LongUnlock.LongUnlockManager.LockUid = lockUid;
			_transitions.Backpack.Open(LongUnlockPanel);
		}

		private void StartExchange()
		{
			_transitions.Backpack.Open(ExchangePanel);
		}

		private void StartGive(string items)
		{
			_items = CreateItems(items);
			_transitions.Backpack.Open(GivePanel);
		}

		/// <summary>
		/// "wood;3|stone;2" yields {wood:3, stone:2}. Empty segments from a doubled or trailing "|"
		/// are dropped, and a repeated key throws from ToDictionary.
		/// </summary>
		private static Dictionary<string, int> CreateItems(string items)
		{
			return items.Split(new[] {"|"}, StringSplitOptions.RemoveEmptyEntries)
				.Select(CreateItem).ToDictionary(d => d.Key, d => d.Value);
		}

		private static KeyValuePair<string, int> CreateItem(string str)
		{
			var temp = str.Split(';');

			// A segment without ";" fails on temp[1], and a count that is not an integer throws
			// FormatException.
			return new KeyValuePair<string, int>(temp[0], int.Parse(temp[1]));
		}

		private void ItemAction(string have, string items, InteractionObject data)
		{
			// What the player is to hand over and what he gets: giving only opens the giving window, asking
			// opens the exchange window where the player hands the things over.
			_have = string.IsNullOrEmpty(have) ? new Dictionary<string, int>() : CreateItems(have);
			_items = string.IsNullOrEmpty(items) ? new Dictionary<string, int>() : CreateItems(items);
			if (_have.Count == 0)
				StartGive(items ?? "");
			else
				StartExchange();
		}

		/// <summary>
		/// Takes the "key;count" strings built by ObjectTakeItem, removes each from the backpack,
		/// then raises one removal signal for the whole batch.
		/// </summary>
		private void RemoveItems(string[] items)
		{
			foreach (var item in items.Select(CreateItem))
				_backpack.Remove(item.Key, item.Value);
			_removeItem.Invoke();
		}

		public string GetPictureCurrentObject()
		{
			return _currentObject.GetPicture();
		}

		/// <summary>
		/// Puts every offered item into the backpack, counts the current step's event, then
		/// advances; ObjectTakeItem ends here too, after paying.
		/// </summary>
		public void ObjectGiveItem()
		{
			foreach (var item in _items)
				_backpack.Put(item.Key, item.Value);
			_items = new Dictionary<string, int>();
			SendEvent(GetCurrentEvent()?.Event);
			NextStep();
		}

		private bool CheckItems(string[] items)
		{
			return true;
		}

		public void ObjectTakeItem()
		{
			// Each requirement the backpack falls short of becomes a shortfall: needing wood 5
			// while holding 3 gives {wood:2}. That map opens the no-item window and nothing is
			// removed.
			var missing = _have.Where(x => _backpack.Count(x.Key) < x.Value)
				.ToDictionary(x => x.Key, x => x.Value - _backpack.Count(x.Key));
			if (missing.Count > 0)
			{
				_transitions.NoHaveItem.Open(missing);
				return;
			}
			// Requirements are turned back into "key;count" strings so RemoveItems can parse them
			// again.
			var items = _have.Select(x => x.Key + ";" + x.Value).ToArray();
			if (!CheckItems(items))
				return;
			RemoveItems(items);
			_have = new Dictionary<string, int>();
			ObjectGiveItem();
		}

		/// <summary>
		/// Acts on the present step, then moves the step on. Ending is decided by whether the new
		/// step has events.
		/// </summary>
		private void NextStep()
		{
			if (_currentObject == null)
				return;
			_currentObject.DoEvent();
			_currentObject.IncStep();
			if (_currentObject.GetEvents() == null)
				EndObjectInteraction(_currentObject);
		}

		private void EndObjectInteraction(InteractionObjectComponent component)
		{
			DestroyMarker(component.Uid);
			_myComponents.Remove(component);
			// The current object is cleared only when it is the one ending, so another object's
			// interaction stays current.
			if (_currentObject == component)
				_currentObject = null;
		}

		private void CreateMarker(InteractionObjectComponent component)
		{
			var data = _model.Get(component.Uid);
			// Skipped without data or a marker icon, or when this uid already has a marker, so
			// repeated born signals never listen twice.
			if (data == null || string.IsNullOrEmpty(data.Marker) || _markers.ContainsKey(component.Uid))
				return;
			var marker = new Markers.Models.Marker
			{
				Uid = component.Uid,
				Icon = data.Marker,
				Position = component.MarkerPosition != null ? component.MarkerPosition.position : component.transform.position,
				DrawDistance = data.MarkerDistance
			};
			// Stored before listening, so DestroyMarker can find the same instance to unlisten.
			_markers[component.Uid] = marker;
			_listenMarker.Invoke(marker);
		}

		private void DestroyMarker(string uid)
		{
			// An unknown uid is ignored, so ending twice is harmless.
			if (!_markers.TryGetValue(uid, out var marker))
				return;
			_markers.Remove(uid);
			_unlistenMarker.Invoke(marker);
		}

		/// <summary>
		/// The backpack window's panels the interactions open: giving, exchanging and the long unlock.
		/// </summary>
		public const string GivePanel = "somebody_give_you_items";
		public const string ExchangePanel = "require";
		public const string LongUnlockPanel = "long_unlock";

		/// <summary>
		/// Listens to the interaction points (what the lost constructor did).
		/// </summary>
		public void Initialize()
		{
			_myComponents = new List<InteractionObjectComponent>();
			_markers = new Dictionary<string, Markers.Models.Marker>();
			_items = new Dictionary<string, int>();
			_have = new Dictionary<string, int>();
			// Subscribed last, because the handlers use the collections created above.
			_interactionSignal.Listen(OnSignal);
		}

		/// <summary>
		/// The fallback search includes inactive objects; with no match in either place the signal
		/// is dropped.
		/// </summary>
		private void OnSignal(InteractionSignalModel signal)
		{
			// A point of a world left behind (destroyed) stays in the list; the living one is taken.
			var component = InteractionObjectsModel.Components.OfType<InteractionObjectComponent>().FirstOrDefault(x => x != null && x.Uid == signal.Uid) ??
				UnityEngine.Object.FindObjectsOfType<InteractionObjectComponent>(true).FirstOrDefault(x => x.Uid == signal.Uid);
			if (component != null)
				OnSignalFromComponent(component, signal.Action);
		}

		/// <summary>
		/// The items of the current interaction under a name: what it offers ("option", "offers") or what it
		/// requires ("required").
		/// </summary>
		public Dictionary<string, int> GetProps(string key) => key == "required" ? _have : _items;

		/// <summary>
		/// Window openers: NoHaveItem takes the shortfall map, and Backpack takes one of the panel
		/// names above.
		/// </summary>
		public class Transitions
		{
			public readonly Acme.Gui.Signals.OpenSignal<
					DefaultNamespace.InteractionObjects.Windows.WindowNoHaveItem.NoHaveItemManager,
					Dictionary<string, int>>
				NoHaveItem;

			public readonly Acme.Gui.Signals.OpenSignal<Survival.Windows.BackpackManager, string> Backpack;
		}
	}
}
