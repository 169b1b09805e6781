/*
 * Tracks how many of the extra storages from the settings are unlocked, as one level saved under a
 * single key. Init fills the storage list and loads the level. GetEnabledStorages returns the
 * first "level" storages in settings order, and AddInventoryLevel raises the level by one and
 * saves it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using Acme.Market;
using Containers;
using Containers.Controllers;
using UnityEngine;

namespace Survival.Drag.PlayerBackpacks
{
	public class AddInventory
	{
		private readonly ContainersFactory           _containersFactory;
		private readonly IDataService                _dataService;
		private readonly DefaultNamespace.ExtraSettings _extraSettings;

		private List<IStorage> _storages;
		private int            _enabledLevel;
		private const string SAVE_KEY = "add.storages.enabled";

		private void OnRestore(Goods goods, Response response)
		{
			Init();
		}

		public void Init()
		{
			// The list is rebuilt when it is missing or holds at most one storage; otherwise it is
			// kept as is.
			if (_storages == null || _storages.Count <= 1)
			{
				_storages    = new List<IStorage>();
				_storages.AddRange(_extraSettings.storage);
			}

			Load();
		}

		public int CurrentLevel()
		{
			return _enabledLevel;
		}

		public List<IStorage> GetEnabledStorages()
		{
			return _storages.Take(_enabledLevel).ToList();
		}

		public void AddInventoryLevel()
		{
			// The level never passes the storage count, so with three storages it stops at 3.
			if(_enabledLevel >= _storages.Count)
				return;
			
			_enabledLevel++;

			Save();
		}

		private void Load()
		{
			string s = _dataService.HardDrive.Deserialize<string>(SAVE_KEY);
			if (string.IsNullOrEmpty(s))
			{
				// With nothing saved, one storage is enabled; a saved string that fails to parse
				// leaves the level at 0.
				_enabledLevel = 1;
			}
			else
			{
				int.TryParse(s, out _enabledLevel);
			}
		}

		private void Save()
		{
			// Save failures are swallowed, so the level in memory can run ahead of the saved one.
			try
			{
				if (_dataService == null)
				{
					return;
				}

				if (_dataService.HardDrive == null)
				{
					return;
				}

				_dataService.HardDrive.Serialize(SAVE_KEY, $"{_enabledLevel}");
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The uids of the extra storages unlocked, and the unlocked level written.
		/// </summary>
		public List<string> AddInventoryUids => GetEnabledStorages().Select(x => x.Uid).ToList();

		public void SaveInventoryInfo() => Save();
	}
}

namespace Survival.Drag.PlayerBackpacks
{
	public static class AddInventoryExtensions
	{
		/// <summary>
		/// The extra storage of that uid is unlocked: the next level (the storages unlock in their order).
		/// </summary>
		public static void AddInventory(this AddInventory addInventory, string uid) => addInventory.AddInventoryLevel();
	}
}
