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

		/// <summary>
		/// A condition on the scale under which a coefficient's action applies.
		/// </summary>
		public string IfScale;

		public void Clone(EffectActionData other)
		{
			Characteristic = other.Characteristic;
			Type = other.Type;
			Goal = other.Goal;
			Value = other.Value;
			RepeatTime = other.RepeatTime;
			IsInvertOnEnd = other.IsInvertOnEnd;
			IsRealTime = other.IsRealTime;
			Localization = other.Localization;
			Icon = other.Icon;
			IfScale = other.IfScale;
        }

		public EffectActionData Clone()
		{
			var copy = new EffectActionData();
			copy.Clone(this);
			return copy;
		}

		/// <summary>
		/// The consumable that gives the action, in an EffectsData.EffectItems record.
		/// </summary>
		[System.NonSerialized] public string Thing;
	}
}
