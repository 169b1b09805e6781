/*
 * Serializable requirements for an anchor with an integer uid; each entry has a uid, construction
 * and cost flags, a count, food and water.
 */
using System;
using System.Collections.Generic;

namespace Survival.GlobalMap.Data
{
	[Serializable]
	public class AnchorRequiredModel
	{
		public int Uid;
		public List<Requirement> Requirements;

		[Serializable]
		public class Requirement
		{
			public string Uid;
			public bool IsConstructions;
			public bool IsCost;
			public int Count;
			public int Food;
			public int Water;
		}
	}

}
