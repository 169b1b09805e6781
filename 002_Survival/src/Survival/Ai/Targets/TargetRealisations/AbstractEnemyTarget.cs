/*
 * Base for things enemies can go after: subclasses give a priority, whether they take damage and
 * what a hit does. Start announces each target through the injected creation signal. OnDestroy
 * saves the last position and rotation before telling the single listener, so GetPosition and
 * GetRotation still answer for a destroyed target.
 */
using System;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Targets.TargetRealisations
{
	public abstract class AbstractEnemyTarget : MonoBehaviour, IEnemyTarget, IComparable<IEnemyTarget>
	{
		private EnemyTargetCreate _iWasBorn;
		private Action<IEnemyTarget> _onDestroy;
		private bool _isDestroyed;
		private Vector3 _lastPosition;
		private Quaternion _lastRotation;

		public abstract bool IsDamageable { get; }
		public abstract int Priority { get; }
		public abstract void DoDamage(int damage, string enemyName);

		public Vector3 GetPosition()
		{
			return !_isDestroyed
				? transform.position
				: _lastPosition;
		}

		public Quaternion GetRotation()
		{
			return !_isDestroyed
				? transform.rotation
				: _lastRotation;
		}

		public void ListenOnDestroy(Action<IEnemyTarget> onDestroy)
		{
			_onDestroy = onDestroy;
		}

		[Inject]
		private void Initialize(EnemyTargetCreate iWasBorn)
		{
			_iWasBorn = iWasBorn;
		}

		private void Start()
		{
			_iWasBorn?.Invoke(this);
			_isDestroyed = false;
		}

		private void OnDestroy()
		{
			_isDestroyed = true;
			_lastRotation = transform.rotation;
			_lastPosition = transform.position;
			_onDestroy?.Invoke(this);
		}

		/// <summary>
		/// A distance is never negative, so only priority decides: bait (20) against player (10)
		/// gives -1, the reverse gives 1, and equal priorities give -1 both ways.
		/// </summary>
		public int CompareTo(IEnemyTarget other)
		{
			var priority = Priority.CompareTo(other.Priority);
			var distance = Vector3.Distance(transform.position, other.GetPosition()).CompareTo(0);

			return priority >= 0 && distance >= 0 ? -1 : 1;
		}

		public Vector3 Position => GetPosition();

		public Transform Transform => transform;

		public bool IsEnemyAttacking { get; set; }

		public bool IsPlayer => this is PlayerEnemyTarget;

		public bool OnSand { get; set; }

		public bool ChuniaOnSand { get; set; }
	}
}
