/*
 * Holds the background and icon view settings for one effect.
 */
using UnityEngine;

namespace Survival.Scales.DataBase
{
    [System.Serializable]
    public class EffectViewData
    {
		public ViewData Background;
		public ViewData Icon;

		public bool IsNull()
		{
			return true;
		}
	}
}
