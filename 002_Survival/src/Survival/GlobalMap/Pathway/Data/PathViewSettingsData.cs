/*
 * Serializable drawing settings for one path type: its material, animation speed and colour
 * gradient.
 */
using System;
using UnityEngine;

namespace Survival.GlobalMap.Pathway.Data
{
	[Serializable]
	public partial class PathViewSettingsData
	{
		public PathType Type;
		public Material Material;
		public float AnimationSpeed;
		public Gradient Gradient;
	}
}
