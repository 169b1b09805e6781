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
	/// <summary>
	/// Drives the player's interaction with the current world object: markers, item exchange,
	/// giving and taking items.
	/// </summary>
	public class InteractionManager
	{
		public List<InteractionObjectComponent> MyComponents { get { return _myComponents; } }
		public Dictionary<string, int> Items { get { return _items; } }
		public Dictionary<string, int> Have { get { return _have; } }
		public InteractionObjectComponent CurrentObject { get { return _currentObject; } }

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
		private Dictionary<string, Markers.Models.Marker> _markers;

		private InteractionObjectComponent _currentObject;
		private Dictionary<string, int> _items;
		private Dictionary<string, int> _have;

		private void OnSignalFromComponent(InteractionObjectComponent component, InteractionAction action)
		{
		}

		private void CreateRepeats(InteractionObject data, InteractionObjectComponent component)
		{
		}

		private void SendEvent(string dataEvent)
		{
		}

		private void OnMarkerClick(InteractionObjectComponent component)
		{
		}

		private void LongUnlock(string lockUid)
		{
		}

		private void StartExchange()
		{
		}

		private void StartGive(string items)
		{
		}

		private static Dictionary<string, int> CreateItems(string items)
		{
			// Parses "id;count|id;count" into a dictionary, skipping empty segments. For example,
			// "wood;2|stone;5" gives wood=2 and stone=5.
			return items.Split(new[] {"|"}, StringSplitOptions.RemoveEmptyEntries)
				.Select(CreateItem).ToDictionary(d => d.Key, d => d.Value);
		}

		private static KeyValuePair<string, int> CreateItem(string str)
		{
			// Each entry needs a ';' followed by an integer. A missing count gives
			// IndexOutOfRangeException, and a non-numeric count makes int.Parse throw.
			var temp = str.Split(';');

			return new KeyValuePair<string, int>(temp[0], int.Parse(temp[1]));
		}

		private void ItemAction(string have, string items, InteractionObject data)
		{
		}

		private void RemoveItems(string[] items)
		{
		}

		public string GetPictureCurrentObject()
		{
			// Needs a current object; with none selected, this throws NullReferenceException.
			return _currentObject.GetPicture();
		}

		public void ObjectGiveItem()
		{
		}

		/// <summary>
		/// Reports success for every input, so no item list is ever rejected.
		/// </summary>
		private bool CheckItems(string[] items)
		{
			return true;
		}

		public void ObjectTakeItem()
		{
		}

		private void NextStep()
		{
		}

		private void EndObjectInteraction(InteractionObjectComponent component)
		{
		}

		private void CreateMarker(InteractionObjectComponent component)
		{
		}

		private void DestroyMarker(string uid)
		{
		}

		/// <summary>
		/// Signals that open the "missing item" window with the item counts and the backpack
		/// window.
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
