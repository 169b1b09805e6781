using UnityEngine;

namespace Survival.Scales.DataBase
{
    [System.Serializable]
    public class EffectActionData
    {
		public string Characteristic;
		public EffectType Type = EffectType.Add;
		/// <summary>
		/// Goal holds a Target value kept as an int, so it serializes as a number; the default is
		/// Target.Current.
		/// </summary>
		public int Goal = (int)Target.Current;
		public int Value = 1;
		public int RepeatTime = 0;
		public bool IsInvertOnEnd = false;
		public bool IsRealTime = false;

		public string Localization;
		public string Icon;

		public void Clone(EffectActionData other)
		{
        }
	}
}
