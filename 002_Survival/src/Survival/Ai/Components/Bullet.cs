/*
 * Moves a fired projectile in each LateUpdate along the shooter's right vector, as captured in
 * Shoot. Its flight ends once it has gone far enough or crossed between ground and emptiness.
 * Shoot must run first, because it sets the speed, damage, start point, range and shooter. Contact
 * with layer 11 or 13 starts the Destroy coroutine and fires a damage signal; the signal that
 * carries a position is used only when the other object has a PlayerController. Pause stops
 * movement but not trigger handling.
 */
using Il2CppDummyDll;
using Survival.Ai.Components.Checkers;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Components
{
	public partial class Bullet : MonoBehaviour, IPause
	{
		public bool Pause { private get; set; }

		public void Shoot(float speed, int damage, float maxDistance, EnemyIndex parent)
		{
			this._speed = speed;
			this._currentDamage = damage;
			this._start = base.transform.position;
			this._distance = maxDistance;
			this._parent = parent;
			this._direction = parent.transform.right;
			// Clearing _end lets Move advance the bullet again even if an earlier flight had
			// ended.
			this._end = false;
		}

		private void Move()
		{
			if (!this.Pause)
			{
				if (!this._end)
				{
					// The range check is skipped until the bullet is 15 units from its start (225
					// is 15 squared), so a _distance below 15 only takes effect at 15.
					if (this.SqrPath() >= 225)
					{
						// Once _end is true, Move no longer advances the bullet until the next
						// Shoot.
						this._end = this.PathOver();
					}
					if (!this._end)
					{
						Vector3 position = base.transform.position;
						// Movement follows the shooter's right vector taken at the moment of firing.
						Vector3 right = this._direction;
						// Speed is in units per second: for example, speed 30 at 60 fps moves the
						// bullet 0.5 units per frame.
						Vector3 step = right * (this._speed * Time.deltaTime);
						base.transform.position = position + step;
					}
				}
			}
		}

		private void LateUpdate()
		{
			this.Move();
		}

		private bool PathOver()
		{
			// PathOver clears _end itself, and Move assigns the return value to it straight
			// afterwards.
			this._inEmptiness = false;
			this._end = false;

			Transform parentTransform = this._parent.transform;
			Vector3 parentPosition = parentTransform.position;
			Vector3 bulletPosition = base.transform.position;
			Vector3 offset = parentPosition - bulletPosition;
			Vector3 forward = parentTransform.forward;
			// The offset is projected onto the shooter's current forward and right axes and the
			// parts are added, which drops the component along the shooter's up axis, so range is
			// measured in the shooter's plane.
			Vector3 forwardPart = Vector3.Project(offset, forward);
			Vector3 right = parentTransform.right;
			Vector3 rightPart = Vector3.Project(offset, right);
			Vector3 flatOffset = forwardPart + rightPart;
			bool result = flatOffset.magnitude >= this._distance;
			if (WaterTracker.Current)
			{
				// Compares the shooter's position with the bullet's position.
				if ((parentPosition - bulletPosition).sqrMagnitude >= 1E-06f)
				{
					RaycastHit hit;
					// The XOR is true when exactly one of the two downward casts (300 units, same
					// mask) hits, meaning one point has something beneath it and the other does
					// not; this ends the flight whatever the distance.
					if (Physics.Raycast(this._parent.transform.position, Vector3.down, out hit, 300f, 1048576) ^ Physics.Raycast(bulletPosition, Vector3.down, out hit, 300f, 1048576))
					{
						result = true;
						this._inEmptiness = true;
					}
				}
			}
			return result;
		}

		private float SqrPath()
		{
			return Vector3Ext.SqrDistance(base.transform.position, this._start);
		}

		private void Hit(bool player = false)
		{
			this._splash.transform.rotation = Quaternion.FromToRotation(this._splash.transform.up, Vector3.up);
			this._audioSource.clip = this._hit;
			this._audioSource.Play();
			if (player)
			{
				// The player variant also passes the shooter's position at the time of impact.
				this._damageWithPosition.Fire(this._currentDamage, this._parent, base.gameObject, null, this._parent.transform.position);
			}
			else
			{
				this._damage.Fire(this._currentDamage, this._parent, base.gameObject, null);
			}
		}

		private void OnTriggerEnter(Collider other)
		{
			// Both layer checks run on every contact; on layer 13 the bullet is destroyed even
			// when no PlayerController is found, but then no damage fires.
			if (other.gameObject.layer == 11)
			{
				base.StartCoroutine(this.Destroy());
				this.Hit(false);
			}
			if (other.gameObject.layer == 13)
			{
				base.StartCoroutine(this.Destroy());
				PlayerController playerController = other.GetComponent<PlayerController>();
				if (playerController != null)
				{
					this.Hit(true);
				}
			}
		}

		private void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.red;
			// Editor-only drawing: two spheres 12 units ahead of the shooter, one of them raised
			// by 1 unit.
			Gizmos.DrawSphere(this._parent.transform.forward * 12f + this._parent.transform.position + Vector3.up, 1f);
			Gizmos.color = Color.blue;
			Gizmos.DrawSphere(this._parent.transform.forward * 12f + this._parent.transform.position, 3f);
		}

		[FieldOffset(Offset = "0x18")]
		[SerializeField]
		private AudioClip _hit;

		[FieldOffset(Offset = "0x20")]
		[SerializeField]
		private int _currentDamage;

		[FieldOffset(Offset = "0x24")]
		[SerializeField]
		private float _speed;

		[FieldOffset(Offset = "0x28")]
		[SerializeField]
		private Vector3 _start;

		[FieldOffset(Offset = "0x38")]
		[SerializeField]
		private GameObject _splash;

		[FieldOffset(Offset = "0x40")]
		[Inject]
		private Damage _damage;

		[FieldOffset(Offset = "0x48")]
		[Inject]
		private DamageWithPosition _damageWithPosition;

		[FieldOffset(Offset = "0x50")]
		private float _distance;

		[FieldOffset(Offset = "0x54")]
		private bool _inEmptiness;

		[FieldOffset(Offset = "0x58")]
		private EnemyIndex _parent;

		[FieldOffset(Offset = "0x60")]
		private AudioSource _audioSource;

		[FieldOffset(Offset = "0x68")]
		private float _radius;

		[FieldOffset(Offset = "0x6D")]
		private bool _end;

		private Vector3 _direction;
	}
}
