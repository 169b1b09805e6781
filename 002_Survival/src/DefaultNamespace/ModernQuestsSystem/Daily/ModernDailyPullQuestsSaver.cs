/*
 * Keeps the pulled daily quest pool as JSON under one data-service key: Load fills the cache, Get
 * returns it, Save writes it back.
 */
using System;
using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace.ModernQuestsSystem.Daily.Data;
using ModernQuestsSystem.Daily.Saver;
using Newtonsoft.Json;

namespace DefaultNamespace.ModernQuestsSystem.Daily
{
	public class ModernDailyPullQuestsSaver : IModernDailyPullQuestsSaver
	{
		private const string SAVE_KEY = "modern.daily.pullquests.save";
		private ModernDailyPullQuestSaveValue _value;
		private readonly IDataService _dataService;

		public void Load()
		{
			// Read or parse errors are swallowed, leaving the cache unchanged, so it stays null
			// until a load succeeds.
			try
			{
				string key = SAVE_KEY;
				if (this._dataService.HasKey(key))
				{
					string value = this._dataService.GetValue<string>(key);
					this._value = JsonConvert.DeserializeObject<ModernDailyPullQuestSaveValue>(value);
				}
			}
			catch (Exception e)
			{
			}
		}

		public ModernDailyPullQuestSaveValue Get()
		{
			return this._value;
		}

		public void Save()
		{
			this._dataService.SetValue(SAVE_KEY, JsonConvert.SerializeObject(this._value));
		}
	}
}
