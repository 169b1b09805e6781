/*
 * Builds daily quest data from extra settings by looking for an entry with Day 0, then 1, and so
 * on, wrapping at the list length.
 */
using System.Linq;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace DefaultNamespace.ModernQuestsSystem.Daily.DataSource
{
	public class ModernDailyQuestsExtraSettingsDataSource : IModernDailyQuestsDataSource
	{

		private readonly ExtraSettings _extraSettings;

		public ModernDailyQuestData GetData()
		{
			var list = _extraSettings.DailyQuest.ToList();
			ModernDailyQuestData questData = new ModernDailyQuestData();
			int day = 0;
			DailyQuestData dailyQuestData = null;
			while (dailyQuestData == null)
			{
				foreach (DailyQuestData questList in list)
				{
					if (questList.Day != day)
					{
						continue;
					}

					dailyQuestData = questList;
					break;
				}

				if (dailyQuestData == null)
				{
					day = (day + 1) % list.Count;
				}
			}
			
			// Only a day-0 entry passes its quests on as LastRunQuests; any later day found leaves
			// them null.
			questData.LastRunQuests = dailyQuestData.Day == 0 ? dailyQuestData.Quests : null;
			questData.Day = dailyQuestData.Day;

			return questData;
		}
	}
}
