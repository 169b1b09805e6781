/*
 * Tracks running station processes and the number of process slots, saving slot data through the
 * data service and rechecking the stations every two seconds of game time. Initialize loads or
 * creates the saved data, runs one correction, saves, and passes the running count to the extended
 * manager. After that, Tick calls Correct on each period. Correct ages each station's durations by
 * the time provider's clock, raises timer or quit events, drops stations that have finished or
 * been upgraded, and starts or stops the end-game timer depending on whether the slots are full.
 * Slot purchases, paid with dublons or won by a video, end in OnEnough, which stores the new max
 * and notifies the refresh listener. A separate set of members keeps jobs by index and a
 * slot-keyed cooking table, both read against the time provider's clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using Acme.Utils;
using Adrvertise;
using Construct.Replace.Signals;
using Data;
using DefaultNamespace;
using DefaultNamespace.ProcessesExtended;
using DG.Tweening.Plugins.Options;
using Dublons.Signals;
using Observer.Interfaces;
using Spreadsheets.Time;
using Survival.Controllers.Windows;
using Survival.Models;
using UnityEngine;
using Zenject;

namespace Survival.Controllers
{
	public class ProcessesManager : IInitializable, ILateDisposable, ITickable
	{
		private const string DURATION = "Duration";
		private const string TIMESTAMP = "Timestamp";
		private const string STATE = "Status";
		/// <summary>
		/// Key under which Data is both saved and loaded.
		/// </summary>
		private const string SAVE_CURRENT = "data.processes";
		/// <summary>
		/// Seconds of Time.time between the corrections that Tick runs.
		/// </summary>
		private const float UPDATE_PERIOD = 2f;
		/// <summary>
		/// Rewarded videos kept ready for the processes (the buy of a slot by video tells which).
		/// </summary>
		private const int ADS_BUFFER = 1;
		/// <summary>
		/// The items of the processes' windows: the slot bought for dublons, the extended process and
		/// the warehouse it is kept in.
		/// </summary>
		public const string DUBLONS_PROCESS = "dublons_process";
		public const string EXTENDED_PROCESS = "extended_process";
		public const string WAREHOUSE_CONTAINER_UID = "warehouse";
		
		private readonly IDataService _dataService;
		private readonly GameTimer _gameTimer;
		
		private readonly Installers.EndGameTimer _endGameTimer;
		private readonly ProcessesSettings _settings;
		private readonly Installers.OnGetPremium _onGetPremium;
		private readonly AnalyticsRaft _analyticsRaft;
		private readonly DublonSignals _dublonSignals;
		private readonly Acme.Gui.Signals.OnBack _onBack;
		private readonly BaseTimeProvider _timeProvider;
		private readonly Installers.OnGetProVersion _onGetProVersion;
		private readonly NewBuildProxyHelper _newBuild;
		private readonly ReplaceSignals _replaceSignals;
		private readonly ProcessesExtendedManager _processesExtendedManager;

		/// <summary>
		/// Persisted slot state; Load creates it when nothing is saved, so it is set before any
		/// correction uses it.
		/// </summary>
		private Data _data;
		/// <summary>
		/// Slot index kept between BuyProcess or Add and the OnEnough call that uses it.
		/// </summary>
		private int _index;
		/// <summary>
		/// Set last in Initialize; it gates Tick and makes LateDispose unlisten only once.
		/// </summary>
		private bool _isListen;
		private float _nextTimeUpdate;
		/// <summary>
		/// Time taken once at the start of each Correct, so every station in a pass is measured
		/// against the same moment.
		/// </summary>
		private long _currentTime;
		
		private readonly List<StationData> _stations;
		private readonly IObserverLite<bool> _observableIsUseActivity;
		/// <summary>
		/// Scratch list reused on each pass; stations are removed after the loop because removing
		/// inside the index loop would skip the following element.
		/// </summary>
		private readonly List<StationData> _forDeleteStations;
		/// <summary>
		/// Single listener; ListenRefresh replaces it rather than adding another.
		/// </summary>
		private Action<int, int> _onRefresh;

		/// <summary>
		/// Slot limit from the Max settings; it bounds purchases, IsLimit and GetMax.
		/// </summary>
		private int Count
		{
			get
			{
				return _settings.Max.TimersCount;
			}
		}

		/// <summary>
		/// Read from the observable on each access; when it is false, durations are not aged and
		/// timers are reported with Speed set.
		/// </summary>
		private bool _isUseActivity
		{
			get
			{
				return _observableIsUseActivity.Value;
			}
		}

		public void Initialize()
		{
			_onGetPremium.Listen(OnGetPremium);
			Load();
			Correct();
			Save();
			CorrectExtended();
			// _isListen is still false here, so this call returns at once; since _nextTimeUpdate
			// starts at zero, the first frame's Tick corrects right away.
			Tick();
			_isListen = true;
		}

		public void LateDispose()
		{
			if (_isListen)
			{
				_onGetPremium.Unlisten(OnGetPremium);
				_isListen = false;
			}
		}

		public void Tick()
		{
			if (!_isListen)
			{
				return;
			}
			if (Time.time >= _nextTimeUpdate)
			{
				// For example, a correction at Time.time 10.3 schedules the next one for 12.3.
				_nextTimeUpdate = Time.time + UPDATE_PERIOD;
				Correct();
			}
		}

		private void Correct()
		{
			_currentTime = _timeProvider.GetTime();
			CorrectStations();
			// Full slots stop the end-game timer; any free slot starts it.
			if (IsLimit())
			{
				_endGameTimer.Stop();
			}
			else
			{
				_endGameTimer.Start();
			}
		}

		private void CorrectStations()
		{
			_forDeleteStations.Clear();
			for (var i = 0; i < _stations.Count; i++)
			{
				var station = _stations[i];
				// Uids must be numeric; int.Parse throws on anything else.
				var id = int.Parse(station.Uid);
				var isNeedDelete = IsNeedDeleteStation(station);
				if (isNeedDelete)
				{
					EventManager.Event(new GameEvent(GameEventType.QuitProcess, new { Id = id, End = false }));
					_forDeleteStations.Add(station);
					// A deleted station also loses its id and its purchase record.
					_data.ProcessesIds.Remove(id);
					RemovePurchasing(id);
				}
				else
				{
					var duration = station.Durations[^1];
					var timestamp = station.Timestamps[^1];
					if (_isUseActivity)
					{
						for (var j = 0; j < station.Durations.Length; j++)
						{
							var value = station.Durations[j].Value;
							// The same elapsed time since the last timestamp is subtracted from
							// every duration and clamped at zero: timestamp 1000, now 1030,
							// duration 50 gives 20.
							var diff = (int) (_currentTime - timestamp.Value);
							value -= diff;
							if (value < 0)
							{
								value = 0;
							}
							station.Durations[j].Value = value;
						}
						// Moving the last timestamp to now makes the next pass subtract only the
						// time since this one.
						station.Timestamps[^1].Value = _currentTime;
					}
					EventManager.Event(new GameEvent(GameEventType.UpdateTimer,
						new
						{
							Id = id, End = false, Pay = false, EndProcess = duration.Value == 0, Speed = !_isUseActivity,
							Daily = false
						}));
				}
			}
			var count = _forDeleteStations.Count;
			for (var i = 0; i < count; i++)
			{
				var station = _forDeleteStations[i];
				_stations.Remove(station);
			}
			Debug.Log("[Sequence] End correct");
		}

		private void CorrectExtended()
		{
			_processesExtendedManager.UpdateProcesses(GetCurrent());
		}
		
		/// <summary>
		/// Both checks always run; either one is enough to delete.
		/// </summary>
		private bool IsNeedDeleteStation(StationData station)
		{
			var isNeedDeleteForSequence = IsNeedDeleteForSequence(station);
			var isNeedDeleteForStationUpg = IsNeedDeleteForStationUpg(station);
			return isNeedDeleteForStationUpg || isNeedDeleteForSequence;
		}

		/// <summary>
		/// Projects the remaining time without writing it: duration 20 with 25 elapsed gives -5,
		/// clamped to 0, so the station is deleted. A last state of 0 deletes it regardless of
		/// time.
		/// </summary>
		private bool IsNeedDeleteForSequence(StationData station)
		{
			var duration = station.Durations[^1];
			var timestamp = station.Timestamps[^1];
			var state = station.States[^1];
			var durationValue = duration.Value;
			var timestampValue = timestamp.Value;
			if (_isUseActivity)
			{
				var diff = (int) (_currentTime - timestampValue);
				durationValue -= diff;
			}
			if (durationValue < 0)
			{
				durationValue = 0;
			}
			return state.Value == 0 || durationValue == 0;
		}

		private bool IsNeedDeleteForStationUpg(StationData station)
		{
			// The stored upgrade state is read only when ADS_BUFFER is positive;
			// otherwise an upgrade never causes a deletion.
			var hasBuffer = ADS_BUFFER > 0;
			// The storage entry is keyed by the station uid.
			var storage = hasBuffer ? _dataService.Get<Dictionary<string, string>>($"construct_stations_build.storage.{station.Uid}") : null;
			if (storage != null)
			{
				// The indexer throws KeyNotFoundException if the entry has no storageValue.
				return storage["storageValue"] == "Survival.Controllers.Windows.ShowUpg.StationUpgFinishStorage";
			}
			return false;
		}

		public bool IsLimit()
		{
			return _stations.Count >= Count;
		}

		/// <summary>
		/// Does nothing for a uid that is not tracked.
		/// </summary>
		public void RemoveProcess(StationInstance instance)
		{
			var station = GetStationData(instance);
			if (station == null)
			{
				return;
			}
			_stations.Remove(station);
		}

		/// <summary>
		/// A uid already tracked is ignored, so the same instance is never added twice.
		/// </summary>
		public void AddProcess(StationInstance instance)
		{
			var station = GetStationData(instance);
			if (station != null)
			{
				return;
			}
			station = new StationData();
			station.Uid = instance.Uid;
			station.Kind = instance.Kind;
			
			// The entries are copied into new LongEntry objects, so aging writes to these copies.
			station.Durations = instance.Summary.Durations.Select(d => new LongEntry(d.Value)).ToArray();
			station.Timestamps = instance.Summary.Timestamps.Select(d => new LongEntry(d.Value)).ToArray();
			station.States = instance.Summary.States.Select(d => new LongEntry(d.Value)).ToArray();
			
			_stations.Add(station);
			// Fires only when the list goes from empty to one station.
			if (_stations.Count == 1)
				OnFirstProcessStarted?.Invoke();
		}

		private StationData GetStationData(StationInstance instance)
		{
			var station = _stations.FirstOrDefault(x => x.Uid == instance.Uid);
			return station;
		}

		/// <summary>
		/// An index at or beyond the limit does nothing; otherwise OnEnough is handed to the dublon
		/// signals as the callback.
		/// </summary>
		public void BuyProcess(int index)
		{
			_index = index;
			if (index < Count)
			{
				_dublonSignals.RemoveDublons(_index, "Buy_process", OnEnough);
			}
		}

		private void OnEnough()
		{
			var rvIndex = ADS_BUFFER;
			if (rvIndex > 0)
			{
				// With ADS_BUFFER at 1, the placement sent is buy_process_0.
				_analyticsRaft.SendEvent("RVShow", new Dictionary<string, object> {{"Placement", $"buy_process_{rvIndex-1}"}});
			}
			// Checked again because Add reaches this point without the bound check in BuyProcess.
			if (_index < Count)
			{
				// Index 2 stores Max 3.
				_data.Max = _index + 1;
				Save();
				Debug.Log($"[Processes] {_data.Max}");
				RefreshProcesses();
			}
		}

		/// <summary>
		/// Returns null past the limit. With activity, a Max of -1 (the value written on first
		/// load) selects from the Max timers; otherwise the premium or purchased list is used by
		/// index. Without activity, every index gets the first purchased timer.
		/// </summary>
		public ProcessesSettings.ProcessTimer GetTimer(int index)
		{
			if (index >= Count)
			{
				return null;
			}
			if (_isUseActivity)
			{
				var value = _data.Max;
				if (value == -1)
				{
					return _settings.Max.Timers[index];
				}
				return _gameTimer.IsPremium ? _settings.PurchasedPremium.Timers[index] : _settings.Purchased.Timers[index];
			}
			return _settings.Purchased.Timers[0];
		}

		private void OnEndTimer(int id)
		{
			RemovePurchasing(id);
		}
		
		/// <summary>
		/// Removes only the first record with that id.
		/// </summary>
		private void RemovePurchasing(int id)
		{
			for (var i = 0; i < _data.PurchasedIds.Count; i++)
			{
				var data = _data.PurchasedIds[i];
				if (data.Id == id)
				{
					_data.PurchasedIds.RemoveAt(i);
					break;
				}
			}
		}

		private void Save()
		{
			_dataService.Save(SAVE_CURRENT, _data);
		}

		private void Load()
		{
			// Stations are cleared but not read from the saved data.
			_stations.Clear();
			_data = _dataService.Get<Data>(SAVE_CURRENT);
			if (_data == null)
			{
				_data = new Data
				{
					Max = GetStartMax(),
					PurchasedIds = new List<PurchasedProcesses>(),
					ProcessesIds =  new List<int>()
				};
				// SetMax overwrites the start value with -1 and saves, so a new save holds -1.
				SetMax();
			}
		}

		private void SetMax()
		{
			_data.Max = -1;
			Save();
		}

		private int GetStartMax()
		{
			// Mathf.Clamp(1, 1, Count) is 1 whenever Count is at least 1; with Count 0 it returns
			// 0.
			return _isUseActivity ? _settings.StartMax.TimersCount : Mathf.Clamp(1, 1, Count);
		}
		
		public bool IsGeneratorBuild()
		{
			return _newBuild.IsBuild("Gen16Instance", 30);
		}
		
		private void OnGetPremium(bool state)
		{
			RefreshProcesses();
		}
		
		/// <summary>
		/// Saves the data, then SetMax resets Max to -1 and saves again, and Correct restarts the
		/// end-game timer for the now empty list.
		/// </summary>
		private void OnReset()
		{
			_stations.Clear();
			Save();
			SetMax();
			Correct();
		}
		
		/// <summary>
		/// Reports (running count, slot limit), then prunes purchase records whose ids are listed
		/// as processes.
		/// </summary>
		private void RefreshProcesses()
		{
			var current = GetCurrent();
			var max = GetMax();
			
			_onRefresh?.Invoke(current, max);
			ShowProcesses();
		}
		
		private void ShowProcesses()
		{
			var hash = _data.ProcessesIds.ToHashSet();
			_data.PurchasedIds.RemoveAll(x => hash.Contains(x.Id));
		}
		
		public void ListenRefresh(Action<int, int> onRefresh)
		{
			_onRefresh = onRefresh;
		}
		
		public int GetCurrent()
		{
			return _stations.Count;
		}

		public int GetMax()
		{
			return Count;
		}

		/// <summary>
		/// A limit of -1 falls back to the running count.
		/// </summary>
		public int GetMaxFinish()
		{
			var count = Count;
			return count == -1 ? GetCurrent() : count;
		}
		
		public int[] GetTimesInTimers()
		{
			var current = GetCurrent();
			var max = GetMax();

			// One day in seconds per slot number: slot 1 gives 86400, slot 2 gives 172800.
			var diff = Enumerable.Range(1, max).Select(x => x * 60)
				.Select(x => x * 60)
				.Select(x => x * 24)
				.ToArray();
			
			// One entry per free slot: with current 1 and max 3 the result is [172800, 259200]. A
			// running count above max makes Range throw.
			var output = Enumerable.Range(current, max - current).Select(x => diff[x]).ToArray();
			
			return output;
		}
		
		public int[] GetCurrentTimes()
		{
			var current = GetCurrent();
			// Seven places; a place with no matching station stays 0.
			var output = new int[7];
			
			if (current > 0)
			{
				for (var i = 0; i < _stations.Count; ++i)
				{
					var station = _stations[i];
					if (station.Kind != "StationUpg")
					{
						continue;
					}
					var index = int.Parse(station.Uid);
					// Uid 7 gives offset 1 and (7-2)%5 = 0, so place 1. A later station that maps
					// to the same place overwrites an earlier one.
					var offset = index < 5 ? 0 : 1;
					index = (index - 2) % 5;
					if (!_isUseActivity)
					{
						// The +50 shift pushes every index past the array, so without activity the
						// stations are skipped by the bound check below.
						index += 50;
					}
					if (index + offset >= output.Length)
					{
						continue;
					}
					output[index + offset] = (int) station.Durations[^1].Value;
				}
			}

			return output;
		}
		
		
		public int[] GetCostsInTimers()
		{
			var current = GetCurrent();
			var max = GetMax();

			// Cost is five per slot number; with current 1 and max 3 the result is [10, 15].
			var diff = Enumerable.Range(1, max).Select(x => x*5).ToArray();
				
			var output = Enumerable.Range(current, max - current).Select(x => diff[x]).ToArray();
			return output;
		}
		
		/// <summary>
		/// The running process of the station of that uid, or null.
		/// </summary>
		public object GetCurrentProcess(string uid)
		{
			return _stations.FirstOrDefault(x => x.Uid == uid);
		}

		/// <summary>
		/// A slot won by a video: the index of the slot chosen.
		/// </summary>
		public void Add(int index)
		{
			// Skips the dublon step and goes straight to OnEnough, which still checks the bound.
			_index = index;
			OnEnough();
		}

		public List<PurchasedProcesses> GetPurchasedProcesses()
		{
			// Ids are compared as strings with station uids, so a uid such as "07" does not match
			// id 7. The returned list is the saved one itself, not a copy.
			_data.PurchasedIds.RemoveAll(x => {
				var isNeedDelete = _stations.All(d => d.Uid != x.Id.ToString());
				return isNeedDelete;
			});
			return _data.PurchasedIds;
		}
		
		
		[Serializable]
		public class PurchasedProcesses
		{
			public int Id;
			public int TimerId;
		}


		[Serializable]
		public class Data
		{
			/// <summary>
			/// -1 after the first load; after a purchase it is the bought slot index plus one.
			/// </summary>
			public int Max;
			public List<PurchasedProcesses> PurchasedIds;
			public List<int> ProcessesIds;
		}

		/// <summary>
		/// Parallel per-step arrays; only the last entry of each decides whether the station ends.
		/// </summary>
		private class StationData
		{
			public string Uid;
			public string Kind;
			public LongEntry[] Durations;
			public LongEntry[] Timestamps;
			public LongEntry[] States;
		}

		/// <summary>
		/// Seconds left of a job started at the timestamp (ms) that takes the duration (seconds).
		/// </summary>
		public long GetTotalSeconds(long timestamp, long duration) => duration - (_timeProvider.GetTime() - timestamp) / 1000;

		/// <summary>
		/// A station panel's jobs by their place: a job sped up ends that many seconds sooner.
		/// </summary>
		public Job Find(int index) => _jobs.TryGetValue(index, out var job) ? job : _jobs[index] = new Job();

		/// <summary>
		/// Seconds are converted to milliseconds, so a 30 second speed-up moves the timestamp back
		/// by 30000. A job is created if none exists yet.
		/// </summary>
		public void OnSpeedUp(int index, long seconds) => Find(index).Process.Timestamp -= seconds * 1000;

		private readonly Dictionary<int, Job> _jobs = new Dictionary<int, Job>();

		/// <summary>
		/// Told when a process starts with none running.
		/// </summary>
		public Action OnFirstProcessStarted;

		public class Job
		{
			public readonly Containers.Models.ProcessingItem Process = new Containers.Models.ProcessingItem();
		}

		/// <summary>
		/// A cooking station's processes by slot: the item each cooks and when it is done (ticks); those
		/// still cooking are in progress, those done are ready to take.
		/// </summary>
		private readonly Dictionary<int, (Things.Models.Item Item, long Done, long Duration)> _cooking = new Dictionary<int, (Things.Models.Item, long, long)>();

		public int ProcessesCount => _cooking.Count;

		/// <summary>
		/// IsInProgress and IsReadyToTake can both be true when slots are mixed, and both are false
		/// when the table is empty.
		/// </summary>
		public bool IsInProgress => _cooking.Values.Any(x => x.Done > _timeProvider.CurrentDateTime.Ticks);

		public bool IsReadyToTake => _cooking.Values.Any(x => x.Done <= _timeProvider.CurrentDateTime.Ticks);

		/// <summary>
		/// True only when no slot is cooking, whether or not items are done.
		/// </summary>
		public bool IsPaused => _cooking.Count == 0;

		/// <summary>
		/// Measured from the latest Done: slots done in 5 and 10 minutes give 10 minutes, and
		/// finished slots floor the result at zero.
		/// </summary>
		public TimeSpan Remains => _cooking.Count == 0 ? TimeSpan.Zero : TimeSpan.FromTicks(Math.Max(0, _cooking.Values.Max(x => x.Done) - _timeProvider.CurrentDateTime.Ticks));

		/// <summary>
		/// Sums the stored durations, whether or not the slots are finished.
		/// </summary>
		public TimeSpan GetSum() => TimeSpan.FromTicks(_cooking.Values.Sum(x => x.Duration));

		/// <summary>
		/// Finds a slot whether it is still cooking or done.
		/// </summary>
		public bool TryGetProcess(int slot, out Things.Models.Item item)
		{
			item = _cooking.TryGetValue(slot, out var process) ? process.Item : null;
			return item != null;
		}

		/// <summary>
		/// Throws KeyNotFoundException for an unknown slot.
		/// </summary>
		public Things.Models.Item GetItem(int slot) => _cooking[slot].Item;

		public bool TryGetItem(int slot, out Things.Models.Item item)
		{
			// Only a finished slot yields its item; one still cooking gives null and false.
			item = _cooking.TryGetValue(slot, out var process) && process.Done <= _timeProvider.CurrentDateTime.Ticks ? process.Item : null;
			return item != null;
		}
	}
}
