/*
 * Keeps a list of quests in progress, stores it as JSON under the "QuestsInProgress" key through
 * the data service, and drives a quests panel view from it. Initialize calls Load, which reads the
 * stored list, reorders it through RemoveOldQuests, gives it to the view and registers the take
 * and show callbacks. Listen updates the entry-task condition, sets the alert markers and redraws.
 * StartQuest and DoneQuest add or change entries by Uid and save, while RefreshQuest changes
 * entries only in memory. Every method shares _quests, which the view's NewCount can also replace
 * through its out parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using Acme.Extensions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Containers.Models;
using Newtonsoft.Json;
using Observer.Interfaces;
using Quests;
using Spreadsheets.Time;
using Survival.Controllers;
using Survival.Interfaces;
using Survival.Signals;
using Survival.Views.UIView;
using Things.Models;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels
{
	public class QuestsNewManager : IQuest, IPanel, IInitializable
	{
		public string Uid
		{
			get
			{
				// When no view is set, the Uid is null instead of an exception.
				UINewQuestsPanel view = this._view;
				return (view != null) ? view.Uid : null;
			}
		}

		public int Count
		{
			get
			{
				// Reports zero no matter how many quests are stored.
				return 0;
			}
		}

		public void Clear()
		{
		}

		public void Attach(Transform parent)
		{
			try
			{
				this._view.Attach(parent);
			}
			catch (Exception ex)
			{
			}
		}

		public void Detach()
		{
			try
			{
				this._view.Detach();
			}
			catch (Exception ex)
			{
			}
		}

		public void Listen()
		{
			try
			{
				// Finds the "task_explorer" quest and its "doentertask" condition and publishes
				// that condition on Data._actions. A pending _EntrytaskDone flag is used once:
				// Count goes up by one (2 becomes 3) and the flag is reset, so a later Listen does
				// not count it again.
				if (this._quests.Quests.Exists((QuestsNewManager.QuestJson x) => x.Uid == "task_explorer"))
				{
					QuestsNewManager.QuestJson questJson = this._quests.Quests.Find((QuestsNewManager.QuestJson x) => x.Uid == "task_explorer");
					int conditionIndex = questJson.Conditions.FindIndex((QuestsNewManager.Condition delegat) => delegat.Key == "doentertask");
					if (conditionIndex >= 0)
					{
						QuestsNewManager.Condition condition = questJson.Conditions[conditionIndex];
						Data._actions._EntrytaskCondition = condition;
						if (Data._actions._EntrytaskDone.Value)
						{
							QuestsNewManager.Condition doneCondition = questJson.Conditions[conditionIndex];
							doneCondition.Count = doneCondition.Count + 1.0;
							Data._actions._EntrytaskDone.Value = false;
						}
					}
				}
				this._stationManager.MakeIsStarted();
				this._stationManager.ExtractIsStarted();
				WidgetAudio._indeshniho = true;
				// NewCount writes _quests through its out parameter, so the list that Refresh
				// draws is the one the view returns. The alert badge shows only when NewCount
				// reports more than zero.
				if (this._view.NewCount(out this._quests) > 0)
				{
					this._view.AlertCount.gameObject.SetActive(true);
				}
				else
				{
					this._view.AlertCount.gameObject.SetActive(false);
				}
				// This only hides the warning and icon when NegCount is zero or less. Nothing here
				// shows them again.
				if (this._view.NegCount() <= 0)
				{
					this._view.QuestsWarning.gameObject.SetActive(false);
					this._view.QuestIcon.gameObject.SetActive(false);
				}
				this.Refresh();
			}
			catch (Exception ex)
			{
				global::UnityEngine.Debug.LogError(ex);
			}
		}

		/// <summary>
		/// Holds a single callback, so each call replaces the one before.
		/// </summary>
		public void ListenDone(Action<Quest> onDone)
		{
			try
			{
				this._onDone = onDone;
			}
			catch (Exception ex)
			{
			}
		}

		public void UnlistenDone()
		{
			try
			{
				this._onDone = null;
			}
			catch (Exception ex)
			{
			}
		}

		public void Unlisten()
		{
			try
			{
				// Saving comes before DeleteAll, so the list is stored before the view is cleared.
				this.Save();
				this._view.DeleteAll();
			}
			catch (Exception ex)
			{
			}
		}

		public void Initialize()
		{
			this.Load();
		}

		private void Refresh()
		{
			this._view.Set(this._quests.Quests);
		}

		/// <summary>
		/// Adds the quest only when all of these hold: TimeController allows the elapsed time, the
		/// Uid is not stored yet, the quest has at least one condition, and the list exists. A new
		/// entry gets the current UTC ticks and state None.
		/// </summary>
		private void AddQuest(QuestEntry quest)
		{
			WidgetAudio._indeshniho = true;
			// Elapsed seconds since the first stored quest started, as StartTime holds UTC ticks;
			// e.g. a start 90 s before now gives 90.0. With no stored quest the elapsed time is 0.
			double comulatedTime = (this._quests != null && this._quests.Quests.Count > 0) ? RemoteTimeWrapper.CurrentUtcTime.Subtract(new DateTime(this._quests.Quests[0].StartTime, DateTimeKind.Utc)).TotalSeconds : 0;
			if (TimeController.TimingAding(comulatedTime))
			{
				if (!this.Contains(quest.Uid))
				{
					if (quest.Conditions == null || quest.Conditions.Count == 0)
					{
						return;
					}
					if (this._quests == null)
					{
						return;
					}
					List<QuestJson> quests = this._quests.Quests;
					QuestJson questJson = new QuestJson();
					questJson.Uid = quest.Uid;
					questJson.StartTime = RemoteTimeWrapper.CurrentUtcTime.Ticks;
					// The icon is read before the new entry is added, so it comes from the first
					// stored quest that is not Done.
					questJson.Icon = this.GetCurrentIcon();
					// Max is taken from the entry's Value. Type, Item and Text keep their default
					// values.
					questJson.Conditions = quest.Conditions.Select((ConditionEntry c) => new Condition
					{
						Icon = c.Icon,
						Count = c.Count,
						Max = c.Value,
						Key = c.Key
					}).ToList<Condition>();
					// Only the Cell of each reward is copied. Type and Value keep their defaults.
					questJson.Rewards = quest.Rewards.Select((Reward r) => new Reward
					{
						Cell = r.Cell
					}).ToList<Reward>();
					questJson.State = State.None;
					quests.Add(questJson);
					// SetNoneState replaces _quests with the output of NewCount and saves it, so
					// the Save after it writes that same list again.
					this.SetNoneState();
					this.Save();
				}
			}
		}

		/// <summary>
		/// Linear search by Uid. If _quests is null, the exception is logged and false is returned.
		/// </summary>
		private bool Contains(string uid)
		{
			bool result;
			try
			{
				for (int i = 0; i < this._quests.Quests.Count; i++)
				{
					if (this._quests.Quests[i].Uid == uid)
					{
						return true;
					}
				}
				result = false;
			}
			catch (Exception ex)
			{
				DebugScreenService.Log(ex.ToString());
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Used by AddQuest, OnExtend and OnShow to recompute the alert badge from the view and
		/// store the result.
		/// </summary>
		private void SetNoneState()
		{
			try
			{
				WidgetAudio._indeshniho = true;
				if (this._view.NewCount(out this._quests) > 0)
				{
					this._view.AlertCount.gameObject.SetActive(true);
				}
				else
				{
					this._view.AlertCount.gameObject.SetActive(false);
				}
				this.Save();
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Removes the quest at the view's index, then clears, saves and reloads. Load rebuilds the
		/// view from storage and registers the callbacks again. An index out of range throws before
		/// anything is saved.
		/// </summary>
		private void OnTake(int index)
		{
			WidgetAudio._indeshniho = true;
			try
			{
				if (this._quests != null)
				{
					this._quests.Quests.RemoveAt(index);
					this._view.DeleteAll();
					this.Save();
					this.Load();
				}
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// A quest in state Done is left as it is. Any other quest goes back to None, and the badge
		/// is recomputed and saved.
		/// </summary>
		private void OnExtend(int index)
		{
			WidgetAudio._indeshniho = true;
			try
			{
				QuestJson questJson = this._quests.Quests[index];
				if (questJson != null)
				{
					if (questJson.State == State.Done)
					{
						return;
					}
					if (this._quests.Quests.Find((QuestJson x) => x.Uid == questJson.Uid) == null)
					{
						return;
					}
					this._view.DeleteAll();
					questJson.State = State.None;
					this.SetNoneState();
				}
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Sets the quest at the index to None and clears the view. It saves, and then SetNoneState
		/// recomputes the badge and saves again.
		/// </summary>
		private void OnShow(int index)
		{
			WidgetAudio._indeshniho = true;
			try
			{
				QuestJson questJson = this._quests.Quests[index];
				questJson.State = State.None;
				this._view.DeleteAll();
				this.Save();
				this.SetNoneState();
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Writes the make request flags onto the first item in _items. If the collection is empty,
		/// ElementAt throws and the exception is logged.
		/// </summary>
		private void Make(string stationName, string uid)
		{
			WidgetAudio._indeshniho = true;
			try
			{
				DebugScreenService.Log("[QuestsNewManager] Elements.Find");
				Meta<Item> meta = this._items.Value.ElementAt(0);
				DebugScreenService.Log("[QuestsNewManager] Elements.Find _item");
				meta.Value._events.DoMake = true;
				meta.Value._events.Uid = uid;
				meta.Value._events.DoFisherman = true;
				meta.Value._events.HasItemUid = uid;
				meta.Value._events.HasItemGroupStation = stationName;
			}
			catch (Exception ex)
			{
				DebugScreenService.Log(ex.ToString());
			}
		}

		/// <summary>
		/// Writes to the same first item as Make. It sets the craft flags, clears the Crafting
		/// state and sets IsCutscene.
		/// </summary>
		private void Craft(string recipe)
		{
			WidgetAudio._indeshniho = true;
			try
			{
				DebugScreenService.Log("[QuestsNewManager] Elements.Find");
				Meta<Item> meta = this._items.Value.ElementAt(0);
				DebugScreenService.Log("[QuestsNewManager] Elements.Find _item");
				meta.Value._events.DoMake = true;
				meta.Value._events.Uid = recipe;
				meta.Value._events.DoCraft = true;
				meta.Value._events.HasItemUid = recipe;
				meta.Value._states.Crafting = false;
				meta.Value._flags.IsCutscene = true;
			}
			catch (Exception ex)
			{
				DebugScreenService.Log(ex.ToString());
			}
		}

		/// <summary>
		/// Opens the crafting window on recipe "produce_net" only when that quest is stored in
		/// state None. Going back fires the Back signal.
		/// </summary>
		private void ShowFishNet()
		{
			WidgetAudio._indeshniho = true;
			QuestJson questJson = this._quests.Quests.FirstOrDefault((QuestJson x) => x.Uid == "produce_net");
			if (questJson != null && questJson.State == State.None)
			{
				this._transitions.Crafting.Fire(new CraftingStudiedManager.CraftOpenValue
				{
					Panel = this,
					UidRecipe = "produce_net",
					OnBack = delegate()
					{
						this._transitions.Back.Fire();
					}
				});
			}
		}

		/// <summary>
		/// Same as ShowFishNet, but for the "produce_camp" quest and recipe.
		/// </summary>
		private void ShowCampFire()
		{
			WidgetAudio._indeshniho = true;
			QuestJson questJson = this._quests.Quests.FirstOrDefault((QuestJson x) => x.Uid == "produce_camp");
			if (questJson != null && questJson.State == State.None)
			{
				this._transitions.Crafting.Fire(new CraftingStudiedManager.CraftOpenValue
				{
					Panel = this,
					UidRecipe = "produce_camp",
					OnBack = delegate()
					{
						this._transitions.Back.Fire();
					}
				});
			}
		}

		private void Load()
		{
			string json = this._dataService.Load<string>("QuestsInProgress");
			// A missing or empty stored string starts an empty list. Any other string is
			// deserialized and then reordered by RemoveOldQuests.
			this._quests = string.IsNullOrEmpty(json) ? new QuestsNewManager.QuestsJson { Quests = new List<QuestJson>() } : this.RemoveOldQuests(JsonConvert.DeserializeObject<QuestsNewManager.QuestsJson>(json));
			this._view.Set(this._quests.Quests);
			// Callbacks are registered each time Load runs, so OnTake and DoneQuest rebuild the
			// view by calling it.
			this._view.Listen(this.OnTake, this.OnShow);
		}

		/// <summary>
		/// Errors from serializing or storing are logged and are not passed to the caller.
		/// </summary>
		private void Save()
		{
			try
			{
				string json = JsonConvert.SerializeObject(this._quests);
				this._dataService.Save<string>("QuestsInProgress", json, null);
			}
			catch (Exception ex)
			{
				DebugScreenService.LogError(ex.ToString());
			}
		}

		public void StartQuest(QuestEntry entry)
		{
			this.AddQuest(entry);
		}

		/// <summary>
		/// Copies icon, count and max from the entry's conditions into the stored quest, matching
		/// them by position. Nothing is saved here.
		/// </summary>
		public void RefreshQuest(QuestEntry entry)
		{
			WidgetAudio._indeshniho = true;
			try
			{
				if (this.Contains(entry.Uid))
				{
					QuestJson questJson = this._quests.Quests.Find((QuestJson x) => x.Uid == entry.Uid);
					if (questJson.Conditions != null)
					{
						for (int i = 0; i < questJson.Conditions.Count; i++)
						{
							questJson.Conditions[i].Icon = entry.Conditions[i].Icon;
							questJson.Conditions[i].Count = entry.Conditions[i].Count;
							questJson.Conditions[i].Max = entry.Conditions[i].Value;
						}
					}
				}
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Updates the conditions as RefreshQuest does and marks the quest Done. Load then rebuilds
		/// _quests and the view from storage, and Save writes that reloaded list.
		/// </summary>
		public void DoneQuest(QuestEntry entry)
		{
			WidgetAudio._indeshniho = true;
			try
			{
				if (this.Contains(entry.Uid))
				{
					QuestJson questJson = this._quests.Quests.Find((QuestJson x) => x.Uid == entry.Uid);
					if (questJson.Conditions != null)
					{
						for (int i = 0; i < questJson.Conditions.Count; i++)
						{
							questJson.Conditions[i].Icon = entry.Conditions[i].Icon;
							questJson.Conditions[i].Count = entry.Conditions[i].Count;
							questJson.Conditions[i].Max = entry.Conditions[i].Value;
						}
					}
					questJson.State = State.Done;
					this._view.DeleteAll();
					this.Load();
					this.Save();
					WidgetAudio._indeshniho = true;
				}
			}
			catch (Exception ex)
			{
			}
		}

		/// <summary>
		/// Returns the icon of the first condition of the first quest that is not Done, or null if
		/// any step is missing. With states [Done, None], it is the second quest's first condition
		/// icon.
		/// </summary>
		public string GetCurrentIcon()
		{
			try
			{
				if (this._quests != null)
				{
					int questIndex = this._quests.Quests.FindIndex((QuestJson x) => x.State != State.Done);
					if (questIndex >= 0)
					{
						if (this._quests.Quests[questIndex] == null)
						{
							return null;
						}
						if (this._quests.Quests[questIndex].Conditions == null)
						{
							return null;
						}
						if (this._quests.Quests[questIndex].Conditions.Count == 0)
						{
							return null;
						}
						if (this._quests.Quests[questIndex].Conditions[0] == null)
						{
							return null;
						}
						return this._quests.Quests[questIndex].Conditions[0].Icon;
					}
				}
			}
			catch (Exception ex)
			{
			}
			return null;
		}

		/// <summary>
		/// Orders by State, with Done (0) before None and New. Within one state, the newest
		/// StartTime comes first. Done at 100 and None at 300 and 200 give Done(100), None(300),
		/// None(200). Then the first quest that has an Icon has it cleared.
		/// </summary>
		private QuestsNewManager.QuestsJson RemoveOldQuests(QuestsNewManager.QuestsJson quests)
		{
			WidgetAudio._indeshniho = true;
			try
			{
				quests.Quests = quests.Quests.OrderBy((QuestJson x) => x.State).ThenByDescending((QuestJson x) => x.StartTime).ToList<QuestJson>();
				int iconIndex = quests.Quests.FindIndex((QuestJson x) => x.Icon != null);
				if (iconIndex != -1)
				{
					quests.Quests[iconIndex].Icon = null;
				}
			}
			catch (Exception ex)
			{
				DebugScreenService.Log(ex.ToString());
			}
			return quests;
		}

		public void ListenOnChangeAchievements(Action markAchievements)
		{
			try
			{
				// Removing the handler before adding it keeps a single subscription, even when
				// this is called more than once.
				MarkAchievements._OnAchievementsChanged -= markAchievements;
				MarkAchievements._OnAchievementsChanged += markAchievements;
			}
			catch (Exception ex)
			{
			}
		}

		public static string OpenQuest;

		private const string QUESTS_KEY = "QuestsInProgress";

		private readonly UINewQuestsPanel _view;

		private readonly QuestsDatabase _db;

		private readonly IDataService _dataService;

		private readonly AddItemGroup _addItems;

		private readonly OnBack _onBack;

		private readonly Things.Models.Items _items;

		private readonly StationManager _stationManager;

		private readonly QuestsNewManager.Transitions _transitions;

		private readonly BaseTimeProvider _timeProvider;

		private QuestsNewManager.QuestsJson _quests;

		private Action<Quest> _onDone;

		/// <summary>
		/// The order of declaration gives Done=0, None=1 and New=2. RemoveOldQuests sorts on these
		/// values.
		/// </summary>
		[Serializable]
		public enum State
		{
			Done,
			None,
			New
		}

		public class Transitions
		{
			public OpenSignal<CraftingStudiedManager, CraftingStudiedManager.CraftOpenValue> Crafting;

			public OnBack Back;
		}

		[Serializable]
		public class QuestsJson
		{
			public List<QuestsNewManager.QuestJson> Quests;
		}

		[Serializable]
		public class QuestJson
		{
			public string Uid;

			/// <summary>
			/// UTC ticks from RemoteTimeWrapper at the moment the quest was added.
			/// </summary>
			public long StartTime;

			public string Icon;

			public List<QuestsNewManager.Condition> Conditions;

			public List<QuestsNewManager.Reward> Rewards;

			public QuestsNewManager.State State;
		}

		[Serializable]
		public class Condition
		{
			public string Icon;

			/// <summary>
			/// Progress so far toward Max. Both come from the quest entry's condition.
			/// </summary>
			public double Count;

			public double Max;

			public string Key;

			public ItemOperations Type;

			public ThingType Item;

			public string Text;
		}

		[Serializable]
		public class Reward
		{
			public Cell Cell;

			public Survival.Models.Server.Quests.QuestValueRewardType Type;

			public int Value;
		}
	}
}
