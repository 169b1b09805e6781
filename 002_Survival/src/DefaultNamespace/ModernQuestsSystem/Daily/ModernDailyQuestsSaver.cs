/*
 * Persists daily quest progress as JSON under its own data-service key; Load caches the parsed
 * value, Get hands out that cached object, Save writes it back.
 */
using System;
using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace.ModernQuestsSystem.Daily.Data;
using ModernQuestsSystem.Daily.Saver;
using Newtonsoft.Json;

namespace DefaultNamespace.ModernQuestsSystem.Daily
{
	public class ModernDailyQuestsSaver : IModernDailyQuestsSaver
	{
		private const string SAVE_KEY = "modern.daily.quests.save";
		private ModernDailyQuestSaveValue _value;
		private readonly IDataService _dataService;

		public void Load()
		{
			// Read or parse errors are swallowed, leaving the cache as it was.
			try
			{
				string key = SAVE_KEY;
				if (this._dataService.HasKey(key))
				{
					string value = this._dataService.GetValue<string>(key);
					this._value = JsonConvert.DeserializeObject<ModernDailyQuestSaveValue>(value);
				}
			}
			catch (Exception e)
			{
			}
		}

		public ModernDailyQuestSaveValue Get()
		{
			return this._value;
		}

		public void Save()
		{
			this._dataService.SetValue(SAVE_KEY, JsonConvert.SerializeObject(this._value));
		}

		public void Save(ModernDailyQuestSaveValue value)
		{
			// Replaces the cache first, so later Get calls return this object.
			this._value = value;
			Save();
		}
	}
}
