using System;
using Survival.Islands.Data;
using UnityEngine;

namespace Survival.GlobalMap.Data
{
	[Serializable]
	public class ModelIsland
	{
		/// <summary>
		/// It is hidden in the Inspector, so Header is filled in code.
		/// </summary>
		[HideInInspector]
		public string Header;
		public Index Island;
		public int Region;
		public int Anchor;
		public bool Open;
		public string QuestForOpen;
		public IslandTypes Type;
		/// <summary>
		/// The offer the island's district makes, and the rewards the island has given.
		/// </summary>
		public string OfferId;
		[NonSerialized] public System.Collections.Generic.List<Things.Models.Item> Resources = new System.Collections.Generic.List<Things.Models.Item>();
	}

}
