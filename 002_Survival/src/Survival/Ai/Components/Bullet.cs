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
			this._end = false;
		}

		private void Move()
		{
			bool pause = this.Pause;
			if (!pause)
			{
				bool end = this._end;
				if (!end)
				{
					// The range test runs only once the bullet is at least 15 units from its start
					// (15 squared is 225), so short flights never call PathOver.
					bool flag = this.SqrPath() >= 225;
					if (flag)
					{
						this._end = this.PathOver();
					}
					bool end2 = this._end;
					if (!end2)
					{
						Vector3 position = base.transform.position;
						// Movement follows the shooter's right vector taken at the moment of firing.
						Vector3 right = this._direction;
						Vector3 b = right * (this._speed * Time.deltaTime);
						base.transform.position = position + b;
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
			// Resets both flags; the caller overwrites _end with the return value.
			this._inEmptiness = false;
			this._end = false;

			Transform transform = this._parent.transform;
			Transform transform2 = transform;
			Vector3 position = transform2.position;
			Vector3 position2 = base.transform.position;
			Vector3 a = position - position2;
			Vector3 forward = transform2.forward;
			// The offset from bullet to shooter is kept only along the shooter's forward and right
			// axes; with orthonormal axes this drops the up component, so height difference does
			// not count toward range.
			Vector3 b = Vector3.Project(a, forward);
			Vector3 right = transform2.right;
			Vector3 b2 = Vector3.Project(a, right);
			Vector3 a2 = b + b2;
			bool result = a2.magnitude >= this._distance;
			bool current = WaterTracker.Current;
			if (current)
			{
				// Compares the shooter's position with the bullet's position.
				bool flag = (position - position2).sqrMagnitude >= 1E-06f;
				if (flag)
				{
					RaycastHit raycastHit;
					// XOR is true when exactly one of the two downward rays hits layer 20 (mask
					// 1048576) within 300 units.
					bool flag2 = Physics.Raycast(this._parent.transform.position, Vector3.down, out raycastHit, 300f, 1048576) ^ Physics.Raycast(position2, Vector3.down, out raycastHit, 300f, 1048576);
					if (flag2)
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
			Vector3 position = base.transform.position;
			Vector3 start = this._start;
			return Vector3Ext.SqrDistance(position, start);
		}

		private void Hit(bool player = false)
		{
			// Turns the splash so its up axis points to world up.
			this._splash.transform.rotation = Quaternion.FromToRotation(this._splash.transform.up, Vector3.up);
			this._audioSource.clip = this._hit;
			this._audioSource.Play();
			bool flag = player;
			if (flag)
			{
				// Player hits send the shooter's position along with the damage.
				this._damageWithPosition.Fire(this._currentDamage, this._parent, base.gameObject, null, this._parent.transform.position);
			}
			else
			{
				this._damage.Fire(this._currentDamage, this._parent, base.gameObject, null);
			}
		}

		private void OnTriggerEnter(Collider other)
		{
			// Layer 11 counts as a ground hit; layer 13 deals damage only when the collider
			// carries a PlayerController.
			bool flag = other.gameObject.layer == 11;
			if (flag)
			{
				base.StartCoroutine(this.Destroy());
				this.Hit(false);
			}
			bool flag2 = other.gameObject.layer == 13;
			if (flag2)
			{
				base.StartCoroutine(this.Destroy());
				PlayerController component = other.GetComponent<PlayerController>();
				bool flag3 = component != null;
				if (flag3)
				{
					this.Hit(true);
				}
			}
		}

		private void OnDrawGizmosSelected()
		{
			Gizmos.color = Color.red;
			// Editor-only markers 12 units ahead of the shooter; they dereference _parent, so
			// selecting an unfired bullet throws.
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
