/*
 * Chooses the next garden bed entry and persists the current index and the statistic events seen
 * so far through IDataService. Initialize has to run before NextGardenbed, because it loads both
 * values. An entry flagged IsProbability, or one whose Condition is among the saved events, is
 * taken as the next step. Otherwise the cycle skips one entry, and it wraps to 0 past the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Acme.Cloud.DataService.Interfaces;
using Zenject;

namespace DefaultNamespace
{
	public class GardenbedsDataManager : IInitializable
	{
		private const string SAVE_KEY = "gardebeds.data.manager.saver";
		private const string SAVE_KEY2 = "gardebeds.data.manager.saver2";
		private readonly GardenbedData _data;
		private readonly IDataService _dataService;
		private List<string> _events;
		private int _index;

		private void OnStatisticsChange(string key)
		{
			// A key is stored only if some entry uses it as its Condition, and a repeated key is
			// added again.
			if (!_data.HasCondition(key))
				return;

			_events.Add(key);
			SaveEvents();
		}

		private int NextIndex()
		{
			int newIndex = _index;
			// With 5 entries the last index is 4, so from 4 the next index is 0.
			if (_index >= _data.GetMax() - 1)
				newIndex = 0;
			else if (IsProbability(_index + 1))
				newIndex++;
			else
			{
				// From 3 with 5 entries, a non-probable entry 4 gives 5, and 5 wraps to 0.
				newIndex = _index + 2;
				if (newIndex > _data.GetMax() - 1)
				{
					newIndex = 0;
				}
			}

			return newIndex;
		}

		private bool IsProbability(int index)
		{
			GardenbedDataValue v = _data.Get(index);
			return v.IsProbability || IsCondition(index);
		}

		private bool IsCondition(int index)
		{
			GardenbedDataValue v = _data.Get(index);
			return !string.IsNullOrEmpty(v.Condition) && _events.Contains(v.Condition);
		}

		public GardenbedDataValue NextGardenbed()
		{
			// The index is saved after every advance, so a restart continues the cycle.
			_index = NextIndex();
			GardenbedDataValue v = _data.Get(_index);
			SaveIndex();

			return v;
		}

		private void LoadIndex()
		{
			string jsonString = _dataService.GetData(SAVE_KEY, false, string.Empty);
			// With nothing saved the index is -1, so the first pick is entry 0 or, if entry 0 is
			// skipped, entry 1.
			if (string.IsNullOrEmpty(jsonString))
				_index = -1;
			else
				_index = int.Parse(jsonString);
		}

		private void SaveIndex()
		{
			_dataService.SaveData(SAVE_KEY, _index.ToString());
		}

		private void SaveEvents()
		{
			EventsForSave save = new EventsForSave()
			{
				Events = _events
			};
			string jsonString = JsonConvert.SerializeObject(save);
			_dataService.SaveData(SAVE_KEY2, jsonString);
		}
		
		private void LoadEvents()
		{
			string jsonString = _dataService.GetData(SAVE_KEY2, false, string.Empty);
			// No saved events starts an empty list, which keeps IsCondition's Contains call from
			// running on null.
			if (string.IsNullOrEmpty(jsonString))
				_events = new List<string>();
			else
				_events = JsonConvert.DeserializeObject<EventsForSave>(jsonString).Events;
		}

		
		private class EventsForSave
		{
			public List<string> Events;
		}

		public void Initialize()
		{
			LoadIndex();
			LoadEvents();
		}
	}
}
