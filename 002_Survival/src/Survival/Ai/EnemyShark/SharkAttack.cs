/*
 * Runs a shark's timed attack on the player's raft. MeleeAttack arms it with a damage value and a
 * hit interval. Update then hurts the player and breaks the nearest raft or stair piece at that
 * interval until the attack time runs out, when RaftDestroy deals a last hit and sends the done
 * signal with the id from SetUid. Pause and Resume freeze both timers. MeleeAttack must come
 * first, as it fetches the animator and audio source the other methods use.
 */
using Construct.Model;
using DefaultNamespace.Survival.Ai.Enemy.Interfaces;
using Pathfinding;
using Setting.Models;
using Survival.Signals;
using Survival.Ai.Enemy.Interfaces;
using System;
using System.Linq;
using UnityEngine;
using Zenject;

namespace Survival.Ai.EnemyShark
{
	public class SharkAttack : MonoBehaviour, IEnemyAttack, IEnemyAct
	{
		[SerializeField] private LayerMask _layerForAttack;
		[SerializeField] private LayerMask _layerBarricade;

		[SerializeField, Header("Время разрушения плота(сек)")]
		private float _timeForAttack;

		[SerializeField, Header("Хрумм-хрумм")]
		private AudioClip _hrumHrumRaft;

		[SerializeField] private AudioClip _destroyRaft;
		[SerializeField] private AudioClip _attackPlayer;

		[Inject] private GameSettings _settings;
		[Inject] private EnemyActionDone _enemyActionDone;
		[Inject] private Damage _damage;
		[Inject] private DamageWithPosition _damageWithPosition;
		[Inject] private Survival.Controllers.MovementController _player;

		private Animator _animator;
		private Animator _cameraAnimator;
		private AudioSource _audioSource;
		private float _destroyTimer;
		private float _startDestroy;
		private float _vibrateTime;
		private float _timerForNextAttack;
		private bool _isPause;
		private float _pauseTime;
		private bool _isPlayerAttack;
		private float _timeToNextPlayerAttack;
		private int _damageToPlayer;
		private string _uid;

		/// <summary>
		/// Expects two strings: the damage per hit as an integer and the seconds between hits as a
		/// float, so ("15", "2.5") deals 15 every 2.5 seconds of unpaused time. The attack clock
		/// restarts at _timeForAttack, but _timerForNextAttack keeps its old value.
		/// </summary>
		public void MeleeAttack(params string[] parameters)
		{
			CheckParameters(parameters);
			// AudioListener.volume is global, so this halves every sound in the game, and nothing
			// in this class sets it back.
			AudioListener.volume = 0.5f;
			_isPlayerAttack = true;
			_damageToPlayer = Int32.Parse(parameters[0]);
			_timeToNextPlayerAttack = float.Parse(parameters[1]);

			_startDestroy = _timeForAttack;
			_destroyTimer = _timeForAttack;
			_vibrateTime = 0f;
			_isPause = false;
			_pauseTime = 0f;
			_animator = GetAnimator();
			_cameraAnimator = Camera.main.GetComponent<Animator>();
			if (Camera.main.GetComponent<Animator>() != null)
			{
				_cameraAnimator.enabled = true;
			}

			if (_animator != null)
			{
				_animator.enabled = true;
			}

			_audioSource = gameObject.GetComponent<AudioSource>();
		}

		private Animator GetAnimator()
		{
			return GetComponent<Animator>();
		}

		public void Listen()
		{
		}

		public void Unlisten()
		{
		}

		/// <summary>
		/// Ends the attack without RaftDestroy, so no done signal is sent from here.
		/// </summary>
		public void Stop()
		{
			_isPlayerAttack = false;
			if (_animator != null)
			{
				_animator.SetTrigger("Exit");
				_animator.enabled = false;
			}

			if (_cameraAnimator != null)
			{
				_cameraAnimator.enabled = false;
			}
		}

		public void Pause()
		{
			_isPause = true;
			_audioSource.Pause();
		}

		public void Resume()
		{
			_isPause = false;
			_audioSource.UnPause();
		}

		private void CheckParameters(string[] parameters)
		{
			if (parameters.Length != 2)
			{
				Debug.LogError("Неверное количество параметров для мили-атаки"
				               + $"\nЭнеми:{gameObject.name}");
			}
			else
			{
				for (var index = 0; index < parameters.Length; index++)
				{
					if (parameters[index] == "")
					{
						Debug.LogError($"Пустой параметр атаки\nПараметр: {index} Энеми:{gameObject.name}");
					}
				}
			}
		}

		public void StartTimerForNextAttack()
		{
			_timerForNextAttack = _timeToNextPlayerAttack;
		}

		public void SetUid(string uid)
		{
			_uid = uid;
		}

		public void StartAnimation(string uid, Action endAnimation = null)
		{
		}

		private void SetScreenAnim(bool cond)
		{
		}

		private void Update()
		{
			if (!_isPlayerAttack)
			{
				return;
			}

			// While paused neither timer moves, so pause time counts toward neither the attack
			// length nor the hit interval.
			if (_isPause)
			{
				_pauseTime += Time.deltaTime;
				if (_animator != null)
					_animator.speed = 0f;

				return;
			}

			// The first frame after a pause plays at full speed because _pauseTime is still above
			// zero; it is then reset, and later frames play at half speed.
			if (_animator != null)
				_animator.speed = _pauseTime > 0f ? 1f : 0.5f;

			_pauseTime = 0f;

			// With false, this switches the audio source off on every unpaused frame whenever
			// settings were injected.
			EnableSound(false);

			// Once this reaches zero, RaftDestroy runs once and the attack ends with the done signal.
			_startDestroy -= Time.deltaTime;

			// The end check comes before the periodic hit, so on the last frame only RaftDestroy
			// hits. With _timeForAttack 5 and an interval of 2, hits land about every 2 seconds
			// and once more at 5.
			if (_startDestroy <= 0 && TutorDone())
			{
				_isPlayerAttack = false;
				RaftDestroy();
				return;
			}

			if (!TutorDone())
				return;

			// If StartTimerForNextAttack was not called and the timer is zero, the first unpaused
			// frame hits at once.
			_timerForNextAttack -= Time.deltaTime;

			if (_timerForNextAttack <= 0)
			{
				GetNearObject()?.DestroyObject(_damage);

				_player.ReduceHealthFromAttack(_damageToPlayer);
				_damageWithPosition.Invoke(_player.transform.position, "");

				_timerForNextAttack = _timeToNextPlayerAttack;
			}
		}

		private bool TutorDone()
		{
			return true;
		}

		private void RaftDestroy()
		{
			if (_cameraAnimator != null)
			{
				_cameraAnimator.enabled = false;
			}
			_vibrateTime += Time.deltaTime;
			// The raft breaks in one frame: the vibration's speed is that frame's time times
			// VibrationStep (0 while vibration is off).
			var speed = _vibrateTime * _settings.VibrationStep;

			_player.GetComponent<PlayerController>().SetVibration(speed);

			GetNearObject()?.DestroyObject(_damage);

			_player.ReduceHealthFromAttack(_damageToPlayer);
			_enemyActionDone.Invoke(_uid);
			_damageWithPosition.Invoke(_player.transform.position, "");
		}

		/// <summary>
		/// Keeps the objects on the raft or stair layer from the Attack component on the player,
		/// and returns the one closest to the player, or null if there is none.
		/// </summary>
		public ConstructionInstance GetNearObject()
		{
			return _player.transform.GetComponent<Attack>().AllNowObjects.Where(s =>
					s.Layerr == Survival.Controllers.MovementController.LayerOfRaft ||
					s.Layerr == Survival.Controllers.MovementController.LayerOfStair)
				.OrderBy(f => Vector3.Distance(f.transform.position, _player.transform.position)).FirstOrDefault();
		}

		private void EnableSound(bool enable)
		{
			if (_settings != null)
			{
				_audioSource.enabled = enable ? _settings.IsSoundOn && enable : enable;
			}
		}

		public void StartAnimation(int index, Action endAnimation = null) => StartAnimation(index.ToString(), endAnimation);
	}
}
