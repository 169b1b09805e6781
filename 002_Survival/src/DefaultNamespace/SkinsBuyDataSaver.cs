/*
 * Saves the bought-skin ids as JSON under one fixed key. A missing save loads as an empty list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace
{
	public class SkinsBuyDataSaver
	{
		private const string SAVE_KEY = "skins.buy.save";

		private readonly Acme.Cloud.DataService.Interfaces.IDataService _dataService;

		public List<string> Load()
		{
			var json = _dataService.GetObject(SAVE_KEY, null);
			return json == null ? new List<string>() : JsonUtility.FromJson<Saver>(json).Data;
		}

		public void Save(List<string> data)
		{
			_dataService.SaveObject(SAVE_KEY, JsonUtility.ToJson(new Saver { Data = data }));
		}

		/// <summary>
		/// Unity's JsonUtility cannot serialize a bare list at the top level, so the list is
		/// wrapped in this class.
		/// </summary>
		[Serializable]
		private class Saver
		{
			public List<string> Data;
		}
	}
}
