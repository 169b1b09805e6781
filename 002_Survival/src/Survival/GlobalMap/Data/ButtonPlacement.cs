/*
 * Maps placement types to scene transforms set in the inspector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Survival.GlobalMap.Data
{
	[Serializable]
	public class ButtonPlacement
	{
		[Serializable]
		private class Placement
		{
			public PlacementType Type;
			public Transform Point;
		}
		
		[SerializeField] private List<Placement> _placements;

		/// <summary>
		/// The first placement of that type wins, and the type must be listed, since FirstOrDefault
		/// gives null when none matches.
		/// </summary>
		public Transform GetPlacement(PlacementType type) =>
			_placements
				.FirstOrDefault(p => p.Type == type)
				.Point;
	}
}
