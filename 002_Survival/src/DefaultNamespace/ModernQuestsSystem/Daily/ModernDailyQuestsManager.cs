/*
 * Advances a day-by-day chain of daily quests drawn from the pulled quest pool. Init loads both
 * saves and subscribes to quest changes; a first run stores the day-0 set with a deadline at the
 * next 03:00 local time, while a later run tries to start the saved set. After each change, once
 * neither a started nor a current quest uid appears among the changed quests, the next day's set
 * replaces the current one and is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.ModernQuestsSystem.Data;
using DefaultNamespace.ModernQuestsSystem.Daily.Data;
using DefaultNamespace.ModernQuestsSystem.Daily.DataSource;
using DefaultNamespace.ModernQuestsSystem.Signals;
using ModernQuestsSystem.Daily.Saver;
using UnityEngine;

namespace DefaultNamespace.ModernQuestsSystem.Daily
{
	public class ModernDailyQuestsManager : IModernDailyQuests
	{
		private readonly IModernDailyQuestsSaver _saver;
		private readonly ModernQuestsDb _db;
		private readonly ModernQuestsChange _modernQuestsChange;
		private readonly IModernQuestManager _modernQuestManager;
		/// <summary>
		/// Null until Init runs; OnQuestChange and GetRemainingTime return early while it is.
		/// </summary>
		private ModernDailyQuestSaveValue _dataInit;
		private readonly IModernDailyPullQuestsSaver _pullSaver;
		
		private void OnQuestChange(List<FullInfoQuest> quests)
		{
			if (!IsInit())
			{
				return;
			}

			var startedQuests = _modernQuestManager.GetStartedQuests();
			if (!IsAllQuestComplete(startedQuests, quests))
			{
				return;
			}

			if (IsAllQuestComplete(_dataInit.CurrentQuests, quests))
			{
				// If the next day has nothing pulled, the current day and quests stay as they are.
				var partQuests = GetNewPartQuests(_dataInit.Day + 1);
				if (partQuests != null)
				{
					_dataInit.CurrentQuests = partQuests;
					_dataInit.Day += 1;
					_saver.Save();
				}
			}
		}

		public long GetRemainingTime()
		{
			if (!IsInit())
			{
				return 0L;
			}

			DateTime now = DateTime.Now;
			// EndWaitTime holds DateTime ticks; the result turns negative after the deadline, e.g.
			// 90 seconds late gives -90.
			DateTime endTime = new DateTime(_dataInit.EndWaitTime);
			TimeSpan timeSpan = endTime - now;
			return (long)timeSpan.TotalSeconds;
		}
		
		public bool IsInit()
		{
			return _dataInit != null;
		}
		
		private bool IsAllQuestComplete(List<string> startedQuests, List<FullInfoQuest> quests)
		{
			// Returns false at the first uid from the first list found among the changed quests;
			// an empty first list gives true.
			foreach (var startedQuest in startedQuests.Where(startedQuest => quests.Any(x=> x.Quest.Uid == startedQuest)))
			{
				return false;
			}

			return true;
		}
		
		public void Init(int playerLevel)
		{
			_saver.Load();
			_pullSaver.Load();
			_modernQuestsChange.Listen(OnQuestChange);
			_dataInit = _saver.Get();
			if (_dataInit == null)
			{
				DateTime now = DateTime.Now;
				long ticks = now.Ticks;

				TimeSpan ts;
				// From 03:00 on the deadline is tomorrow at 03:00, before it today at 03:00; at
				// 22:30 that is a 4.5-hour wait.
				if (now.Hour >= 3)
				{
					var day = now.Date.AddDays(1).AddHours(3);
					ts = day - now;
				}
				else
				{
					var day = new DateTime(now.Year, now.Month, now.Day, 3, 0, 0);
					ts = day - now;
				}

				var quests = GetNewPartQuests(0);

				_dataInit = new ModernDailyQuestSaveValue()
				{
					// Nothing pulled gives an empty set, not null, for a relaunch to run through.
					CurrentQuests = quests ?? new List<string>(),
					Day = 0,
					EndWaitTime = ticks + ts.Ticks
				};
				_saver.Save(_dataInit);
			}
			else
			{
				RunQuests(_dataInit.CurrentQuests);
			}
		}
		
		private void RunQuests(List<string> quests)
		{
			foreach (var startedQuest in quests)
			{
				_modernQuestManager.TryToStartQuest(startedQuest);
			}
		}

		private List<string> GetNewPartQuests(int day)
		{
			var allQuests = _pullSaver.Get();

			var quests = allQuests?.AvailableQuests.Where(x => x.DayIndex == day).Select(x => x.Uid).ToList();
			// An empty match becomes null, so callers only test for null.
			return quests?.Count > 0 ? quests : null;
		}
		
		private void GetAvailableQuests(ModernQuestType questType, List<ModernQuest> fromDb, ref List<ModernQuest> availableQuests)
		{
			var alreadyAdded = availableQuests;
			var quests = fromDb.Where(x=> alreadyAdded.All(y=> y.Uid != x.Uid)).Where(x=> x.Type  == questType).ToList();

			if (quests.Count == 0)
			{
				return;
			}
				
			var rand = new System.Random(Guid.NewGuid().GetHashCode());
			quests = quests.OrderBy(x => rand.Next()).ToList();
			var count = quests.Count >=3 ? 3 : quests.Count;

			availableQuests.AddRange(quests.Take(count));
		}
	}
}
