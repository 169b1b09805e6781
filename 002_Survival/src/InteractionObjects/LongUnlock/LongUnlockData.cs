/*
 * Defines a downloadable asset that lists lock definitions. Each definition has a uid, a picture,
 * the items and counts it asks for, localization keys for its texts, and a dublon reward.
 */
using System;
using System.Collections.Generic;
using Acme.Localization;
using DropContainers;
using Survival.Models;
using UnityEngine;

namespace InteractionObjects.LongUnlock
{
	[CreateAssetMenu(fileName = "LongUnlockData", menuName = "DLC Content/InteractionObjects/LongUnlockData")]
	public class LongUnlockData : DownloadableScriptableObject
	{
		[Serializable]
		public class LongUnlock
		{
			public string Uid;
			public string Picture;
			public List<Item> Items;
			public TextKeys Keys;
			public int Dublons;
		}
		[Serializable]
		public class TextKeys
		{
			public string Header;
			public string Description;
			public string Button;
		}
		[Serializable]
		public class Item
		{
			public string Uid;
			/// <summary>
			/// This is the quantity a new lock storage puts in the slot for this item.
			/// </summary>
			public int Count;
		}
		[SerializeField]
		private List<LongUnlockData.LongUnlock> _elements;
		public LongUnlockData.LongUnlock Get(string uid)
		{
			// Returns null when no definition matches. If uids repeat, the first match is
			// returned.
			return _elements.Find(x => x.Uid == uid);
		}
		public LongUnlockData()
		{
		}
	}
}
