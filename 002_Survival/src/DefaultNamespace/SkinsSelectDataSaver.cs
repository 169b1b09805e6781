/*
 * Saves one selected skin per building in the data service. Each select or unselect loads the
 * whole list, edits it and writes it all back, so nothing is cached between calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace
{
	public class SkinsSelectDataSaver
	{
		private const string SAVE_KEY = "skins.select.save";

		private readonly Acme.Cloud.DataService.Interfaces.IDataService _dataService;

		public List<SkinsSelectValue> Load()
		{
			var json = _dataService.GetObject(SAVE_KEY, null);
			return json == null ? new List<SkinsSelectValue>() : JsonUtility.FromJson<Saver>(json).Data;
		}

		public void Save(List<SkinsSelectValue> data)
		{
			_dataService.SaveObject(SAVE_KEY, JsonUtility.ToJson(new Saver { Data = data }));
		}

		/// <summary>
		/// Keeps the skin picked for a building, under the skin's uid.
		/// </summary>
		public void SkinSelect(string skinUid, string buildingUid)
		{
			var data = Load();
			// Removing the building's entries first keeps at most one selection per building.
			// Selecting again replaces the earlier skin.
			data.RemoveAll(x => x.BuildingUid == buildingUid);
			data.Add(new SkinsSelectValue { BuildingUid = buildingUid, SkinUid = skinUid });
			Save(data);
		}

		public void SkinUnselect(string buildingUid)
		{
			var data = Load();
			// The list is written back even when the building had no selection.
			data.RemoveAll(x => x.BuildingUid == buildingUid);
			Save(data);
		}

		/// <summary>
		/// Unity's JsonUtility cannot serialize a bare list at the top level, so the list is
		/// wrapped in this class.
		/// </summary>
		[Serializable]
		private class Saver
		{
			public List<SkinsSelectValue> Data;
		}
	}
}
