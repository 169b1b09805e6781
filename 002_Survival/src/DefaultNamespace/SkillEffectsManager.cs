using System;
using System.Collections.Generic;

namespace DefaultNamespace
{
	public class SkillEffectsManager : IDisposable
	{
		/// <summary>
		/// Static, so the cached coefficients are shared by every instance and read by the static
		/// lookup methods without an instance.
		/// </summary>
		private static Dictionary<SkillEffectType, float> _coefs;

		private readonly SkillsUpSaver _upSaver;

		private readonly SkillsData _skillsData;

		private readonly SkillEffectsHelper _helper;

		private readonly SkillEffectChange _skillEffectChange;

		private readonly Skills.SkillsValueManager _skillsValueManager;

		public int GetSkillEffectAdd(SkillEffectType effect)
		{
			return 0;
		}

		public float GetSkillEffectCoef(SkillEffectType effect)
		{
			return 0f;
		}

		/// <summary>
		/// Params overload; an empty array is allowed by the signature, so callers may pass no
		/// effects.
		/// </summary>
		public float GetSkillEffectCoef(params SkillEffectType[] effects)
		{
			return 0f;
		}

		public float GetSkillEffectInverseCoef(SkillEffectType effect)
		{
			return 0f;
		}

		private void OnSkillChange(SkillEffectType effect)
		{
		}

		private float GetSkillCoef(SkillEffectType effect)
		{
			return 0f;
		}

		private void SetDictionary(SkillEffectType effect, float coef)
		{
		}

		public static float GetSkillEffectCoefFromDictionary(SkillEffectType effect)
		{
			return 0f;
		}

		public static bool IsSkillEffectInRandomRange(SkillEffectType effect)
		{
			return false;
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Static constructor runs once before first use of the type, ahead of any static lookup.
		/// </summary>
		static SkillEffectsManager()
		{
		}
	}
}
