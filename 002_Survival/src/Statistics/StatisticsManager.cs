using System;
using System.Collections.Generic;
using System.Linq;
using LoadLevelManager.Signals;
using LoadLevelManager;
using Quests.Enums;
using Survival.Data;
using Statistics.Signals;
using Statistics.Models;
using UnityEngine;
using Zenject;

namespace Statistics
{
	public class StatisticsManager : IInitializable
	{
		private readonly Storage<double> _local;
		private readonly Storage<StatisticEntry> _localEntries;
		private readonly Storage<StatisticEntry> _globalEntries;
		private readonly StatisticsAdd _add;
		private readonly StatisticsInc _inc;
		private readonly StatisticEvent _event;
		private readonly StatisticsChange _change;
		private readonly StatisticsHappened _happened;
		private readonly StatisticsSet _set;
		private readonly Dictionary<string, int> _keyEvents;
		private readonly Acme.Cloud.DataService.Interfaces.IDataService _dataService;

		private const string LOCAL_KEY = "statistics.local";
		private const string LOCAL_ENTRIES_KEY = "statistics.local.entries";
		private const string GLOBAL_KEY = "statistics.global";

		private bool _isLoaded;

		/// <summary>
		/// Takes back, once, what the last run kept.
		/// </summary>
		private void Start()
		{
			if (_isLoaded)
				return;
			_isLoaded = true;
			_local.Load(_dataService, LOCAL_KEY);
			_localEntries.Load(_dataService, LOCAL_ENTRIES_KEY);
			_globalEntries.Load(_dataService, GLOBAL_KEY);
		}
		
		public void Initialize()
		{
			Start();
			_add.Listen(OnAdd);
			_inc.Listen(OnInc);
			_set.Listen(OnSet);
		}

		private void OnInc(string key)
		{
			OnAdd(key, 1);
		}
		
		public void OnAdd(string key, double value)
		{
			if (!_local.Has(key))
				_local.Set(key, 0.0);
			if (!_localEntries.Has(key))
				_localEntries.Set(key, new StatisticEntry());
			if (!_globalEntries.Has(key))
				_globalEntries.Set(key, new StatisticEntry());

			var entry = new StatisticEntry
				{Total = value, Average = value, Count = 1, Last = value};

			// The local value is a running sum; an add of 3 to 2 yields 5 and broadcasts 5.
			var localValue = _local.Get(key) + value;
			_local.Set(key, localValue);
			_localEntries.Set(key, _localEntries.Get(key) + entry);
			_globalEntries.Set(key, _globalEntries.Get(key) + entry);
			_change.Invoke(key, localValue);
			SaveLocal();
			SaveGlobal();
			// The quests, dialogs and the diary hear what was counted.
			_happened.Invoke(key, (int) value);
		}

		private void OnSet(string key, double value)
		{
			if (_local.Has(key))
				Debug.LogWarning($"{key} - {_local.Get(key)} to {value}");

			if (!_localEntries.Has(key))
				_localEntries.Set(key, new StatisticEntry());
			if (!_globalEntries.Has(key))
				_globalEntries.Set(key, new StatisticEntry());

			// Counts how often a set happened under a separate ONE_TIME_ key, through the add
			// path.
			OnInc($"ONE_TIME_{key}");

			_event.Invoke(key, value);

			var entry = new StatisticEntry
				{Total = value, Average = value, Count = 1, Last = value};

			// Set overwrites the local value, but entries still accumulate it as another sample.
			_local.Set(key, value);
			_localEntries.Set(key, _localEntries.Get(key) + entry);
			_globalEntries.Set(key, _globalEntries.Get(key) + entry);
			_change.Invoke(key, value);
			SaveLocal();
			SaveGlobal();
		}

		public double Get(string key)
		{
			return _local.Has(key) ? _local.Get(key) : 0;
		}

		public void Listen(string key)
		{
			// Only keys with no entry get an initial change of 0, so new listeners see a value.
			if (!_localEntries.Has(key))
				_change.Invoke(key, 0);
		}

		public void Unlisten(string key)
		{
		}

		public StatisticEntry GetLocalEntry(string key)
		{
			return _localEntries.Get(key);
		}

		public void ClearLocalEntry(string key)
		{
			_localEntries.Clear(key);
		}

		public StatisticEntry GetGlobalEntry(string key)
		{
			return _globalEntries.Get(key);
		}

		public StatisticEntry GetEntry(string key)
		{
			// Throws or returns unset data when the key has never been added; callers should add
			// or set first.
			var arr1 = _localEntries.Get(key);
			var arr2 = _globalEntries.Get(key);
			var bes = new StatisticEntry
			{
				Average = (arr1.Average + arr2.Average)/2,
				Last = arr1.Last,
				Count = arr1.Count,
				Total = arr2.Total
			};
			return bes;
		}

		public void SaveLocal()
		{
			_local.Save(_dataService, LOCAL_KEY);
			_localEntries.Save(_dataService, LOCAL_ENTRIES_KEY);
		}

		public void SaveGlobal()
		{
			_globalEntries.Save(_dataService, GLOBAL_KEY);
		}

		/// <summary>
		/// Global entries survive, so totals across sessions keep growing.
		/// </summary>
		public void ClearLocal()
		{
			_localEntries.Clear();
			_local.Clear();
		}

		public void ClearAll()
		{
			_globalEntries.Clear();
			_localEntries.Clear();
			_local.Clear();
		}

		public int LaunchCount()
		{
			return (int) Get(ValueKeyEnum.LAUNCH.ToString());
		}

		public void AddPlayerTime(int time)
		{
			OnAdd("playtime", time);
		}

		/// <summary>
		/// Counts a statistics event, e.g. ("run", "mainscreen") under "run_mainscreen", through the
		/// add path.
		/// </summary>
		public void Send(string key, string value)
		{
			OnInc($"{key}_{value}");
		}

		/// <summary>
		/// Whether the dublons count is saved as the game saves (off while a save is being loaded).
		/// </summary>
		public bool SaveDublonsCountOnApll;

		/// <summary>
		/// The seconds played, added as a statistic.
		/// </summary>
		public Counter TimeInGame => new Counter(this, "TimeInGame");

		/// <summary>
		/// The local values as a JSON object of key to value.
		/// </summary>
		public string ToSaveJson() =>
			"{" + string.Join(",", _local.Keys.Select(key => $"\"{key}\":{_local.Get(key).ToString(System.Globalization.CultureInfo.InvariantCulture)}")) + "}";

		public class Counter
		{
			private readonly StatisticsManager _manager;
			private readonly string _key;

			public Counter(StatisticsManager manager, string key)
			{
				_manager = manager;
				_key = key;
			}

			public void Inc(int value) => _manager.OnAdd(_key, value);
		}

		/// <summary>
		/// Counts a time the player spent nothing.
		/// </summary>
		public void OnZeroSpend()
		{
			OnInc("zero_spend");
		}

		/// <summary>
		/// The game session now played: its mode, where it was started from and its level.
		/// </summary>
		public (GameMode Mode, GameSubMode SubMode, int Level) Session { get; private set; }

		private readonly Dictionary<GameSubMode, Action> _onExit = new Dictionary<GameSubMode, Action>();

		/// <summary>
		/// Starts a game session, counted by where it was started from, e.g. "start_MapAdventure" with the level.
		/// </summary>
		public void Start(GameMode mode, GameSubMode subMode, int level)
		{
			Session = (mode, subMode, level);
			Send($"start_{subMode}", level.ToString());
		}

		/// <summary>
		/// Hears the exits from the game sessions started from there until Detach.
		/// </summary>
		public void Listen(Action onExit, GameSubMode subMode) =>
			_onExit[subMode] = (_onExit.TryGetValue(subMode, out var heard) ? heard : null) + onExit;

		public void Detach(Action onExit, GameSubMode subMode)
		{
			if (_onExit.TryGetValue(subMode, out var heard))
				_onExit[subMode] = heard - onExit;
		}

		/// <summary>
		/// Connects the statistics: they are kept on the device, so the local connection is made at once
		/// (the live one, the second callback's, needs the statistics server).
		/// </summary>
		public void Connect(System.Action onConnected, System.Action onLive)
		{
			onConnected?.Invoke();
		}

		/// <summary>
		/// The live statistics need their server, which isn't here: only logged.
		/// </summary>
		public void ConnectLive() => UnityEngine.Debug.Log("Statistics: no live server");

		/// <summary>
		/// The statistic of the sharks killed.
		/// </summary>
		public string Shark() => "Shark";
	}
}
