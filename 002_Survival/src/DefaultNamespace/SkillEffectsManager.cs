using System;
using System.Collections.Generic;
using System.Linq;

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

		[Zenject.Inject]
		private void Listen()
		{
			_skillEffectChange.Listen(OnEffectChange);
		}

		/// <summary>
		/// The percent the player's skills add to the effect: each bought skill whose current level
		/// gives it adds that level's value.
		/// </summary>
		public int GetSkillEffectAdd(SkillEffectType effect)
		{
			return (int)_skillsData.data
				.Select(skill => (skill, level: _upSaver.GetLevelUp(skill.Uid)))
				.Where(x => x.level > 0 && x.level < x.skill.Levels.Count && x.skill.Levels[x.level].Effect == effect.ToString())
				.Sum(x => x.skill.Levels[x.level].Value);
		}

		public float GetSkillEffectCoef(SkillEffectType effect)
		{
			return _coefs.TryGetValue(effect, out var coef) ? coef : GetSkillCoef(effect);
		}

		/// <summary>
		/// Params overload; an empty array is allowed by the signature, so callers may pass no
		/// effects.
		/// </summary>
		public float GetSkillEffectCoef(params SkillEffectType[] effects)
		{
			return effects.Aggregate(1f, (coef, effect) => coef * GetSkillEffectCoef(effect));
		}

		/// <summary>
		/// Lowers instead of raising: a 20 percent skill gives 0.8.
		/// </summary>
		public float GetSkillEffectInverseCoef(SkillEffectType effect)
		{
			return 2f - GetSkillEffectCoef(effect);
		}

		private void OnEffectChange(string effect, float value)
		{
			if (Enum.TryParse<SkillEffectType>(effect, out var type))
				OnSkillChange(type);
		}

		private void OnSkillChange(SkillEffectType effect)
		{
			SetDictionary(effect, GetSkillCoef(effect));
			if (effect == SkillEffectType.IncArmor)
				_helper.ChangeArmor();
			if (effect == SkillEffectType.MaxHP)
				_helper.ChangeMaxHP();
		}

		private float GetSkillCoef(SkillEffectType effect)
		{
			return 1f + GetSkillEffectAdd(effect) / 100f;
		}

		private void SetDictionary(SkillEffectType effect, float coef)
		{
			_coefs[effect] = coef;
		}

		public static float GetSkillEffectCoefFromDictionary(SkillEffectType effect)
		{
			return _coefs.TryGetValue(effect, out var coef) ? coef : 1f;
		}

		/// <summary>
		/// A chance skill: true as often as its percent says (a coefficient of 1.25 one time in four).
		/// </summary>
		public static bool IsSkillEffectInRandomRange(SkillEffectType effect)
		{
			return UnityEngine.Random.value < GetSkillEffectCoefFromDictionary(effect) - 1f;
		}

		public void Dispose()
		{
			_skillEffectChange.Unlisten(OnEffectChange);
		}

		/// <summary>
		/// Static constructor runs once before first use of the type, ahead of any static lookup.
		/// </summary>
		static SkillEffectsManager()
		{
			_coefs = new Dictionary<SkillEffectType, float>();
		}
	}
}
