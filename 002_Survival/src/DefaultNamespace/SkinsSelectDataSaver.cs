using System;
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace
{
	public class SkinsSelectDataSaver
	{
		/// <summary>
		/// Separate key from the purchase store, so picked looks and bought looks are saved
		/// independently.
		/// </summary>
		private const string SAVE_KEY = "skins.select.save";

		private readonly Acme.Cloud.DataService.Interfaces.IDataService _dataService;

		public List<SkinsSelectValue> Load()
		{
			return null;
		}

		public void Save(List<SkinsSelectValue> data)
		{
		}

		/// <summary>
		/// JsonUtility needs a serializable wrapper object around the list.
		/// </summary>
		[Serializable]
		private class Saver
		{
			public List<SkinsSelectValue> Data;
		}
	}
}
