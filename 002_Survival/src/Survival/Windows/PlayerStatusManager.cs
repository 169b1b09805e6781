/*
 * Applies damage, food and death to the player's status. Init, called by Zenject after injection,
 * subscribes to the consume, damage and effect-damage signals. The damage signal carries two
 * forms. OnDamage and OnEffectDamage turn a raw call into DamageValues and send it again on the
 * same signal. OnDamageValues then subtracts that value from the status it names. Tick polls
 * health every frame and fires the die signal when it reaches zero.
 */
using DG.Tweening;
using LoadLevelManager.Signals;
using Setting.Models;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Models;
using Survival.Scales.Interfaces;
using Survival.Signals;
using Things.Models;
using UnityEngine;
using Acme.Gui.Interfaces;
using Other;
using Zenject;

namespace Survival.Windows
{
	public class PlayerStatusManager : ITickable
	{
		private readonly PlayerStatus _status;
		private readonly Consume _consume;
		private readonly Die _die;
		private readonly Damage _damage;
		private readonly EffectDamage _effectDamage;
		private readonly StatisticsAdd _onStatisticsAdd;
		private readonly GameSettings _settings;
		private readonly UnloadLevel _unLoadLevel;
		private readonly CharacteristicChanged _characteristicChanged;
		private readonly ICharacteristicManager _characteristicsManager;
		private readonly ArmorDamageReduction _armorDamageReduction;

		/// <summary>
		/// An active hit passes its own amount on. A passive one ignores the amount and sends the
		/// armor-reduced base from ReductionDamageByArmor. Both target Health.
		/// </summary>
		private void OnDamage(bool activeDamage, string kind, int damage)
		{
			if (activeDamage)
			{
				_damage.Execute(new DamageValues
				{
					Damage = damage,
					Reason = CharacteristicName.Health,
					Kind = kind,
					IsEffect = false
				});
			}
			else
			{
				_damage.Execute(new DamageValues
				{
					Damage = (int)ReductionDamageByArmor(),
					Reason = CharacteristicName.Health,
					Kind = kind,
					IsEffect = false
				});
			}
		}
		
		/// <summary>
		/// Returns 20 unchanged when IsCharacteristic is true. Otherwise it returns 20 less its
		/// reduction percent, truncated to int, so a reduction of 35 gives 13.
		/// </summary>
		private float ReductionDamageByArmor()
		{
			var value = 20;
			if (_characteristicsManager.IsCharacteristic) return value;
			
			var temp = (int)(value * (100 - _armorDamageReduction) * 0.01f);
			return temp;
		}
		/// <summary>
		/// Same path as an active hit, but marked IsEffect.
		/// </summary>
		private void OnEffectDamage(string kind, int amount)
		{
			_damage.Execute(new DamageValues
			{
				Damage = amount,
				Reason = CharacteristicName.Health,
				Kind = kind,
				IsEffect = true
			});
		}

		[Inject]
		private void Init()
		{
			_consume.AddListener(OnConsume);
			_damage.AddListener(OnDamage);
			_damage.Listen(OnDamageValues);
			_effectDamage.AddListener(OnEffectDamage);
		}
		
		/// <summary>
		/// Removes each subscription that Init added.
		/// </summary>
		private void Dispose()
		{
			_consume.RemoveListener(OnConsume);
			_damage.RemoveListener(OnDamage);
			_damage.Unlisten(OnDamageValues);
			_effectDamage.RemoveListener(OnEffectDamage);
		}

		/// <summary>
		/// The damage reaches the status it names, which is lowered by its amount (not below 0).
		/// </summary>
		private void OnDamageValues(DamageValues values)
		{
			var status = _status.GetStatus(values.Reason);
			status.SetValue(Mathf.Max(0, status.Value - values.Damage));
		}

		private void OnConsume(Item item)
		{
			// Adds the item's value to Hunger. The returned pair's key and value go out as a
			// statistics entry.
			var value = _status.Add(CharacteristicName.Hunger, item.Value);
			
			_onStatisticsAdd.Execute(new StatisticsValue
			{
				Name = value.Key,
				Data = value.Value
			});
		}

		#region ITickable

		/// <summary>
		/// The player dies once, as health reaches 0.
		/// </summary>
		public void Tick()
		{
			// Health of exactly 0 counts as death, since only a value above 0 returns early; the
			// Dead flag stops later ticks.
			if (_status.Dead || _status.Health.Value > 0) return;
			_status.Dead = true;
			_die.Fire();
		}

		#endregion
	}
}
