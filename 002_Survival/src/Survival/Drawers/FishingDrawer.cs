/*
 * Simulates a cast fishing line. Drop sends a float forward from this object and finds the ground
 * height below it. Update then moves the float each frame under gravity, with up to three bounces,
 * and redraws a four-point line. When the float reaches that height it catches a fish into the
 * scene's buckets or reports a miss. Listen must run before Drop, since it sets the line start and
 * the callbacks.
 */
using System;
using System.Linq;
using DG.Tweening;
using DG.Tweening.Plugins.Core;
using Survival.Activities;
using UnityEngine;

namespace Survival.Drawers
{
	public class FishingDrawer : MonoBehaviour
	{
		[SerializeField] private LineRenderer _line;
		[SerializeField] private float _speed;
		[SerializeField] private float _gravity;
		private Transform _startPosition;
		
		private Vector3 _velocity;
		private Vector3 _position;
		private Vector3 _previous;
		/// <summary>
		/// Ground hit that Drop finds straight below the cast point; its height is where the float
		/// lands.
		/// </summary>
		private RaycastHit _hit;

		private bool _flying;
		
		public bool IsFishing { get; private set; }
		private Action _onCollide;
		private Action _onMiss;
		/// <summary>
		/// Bounces left before the float stops; a catch needs all three still left.
		/// </summary>
		private int _peckCount = 3;
		
		private void Start()
		{
			_line.startWidth = 0.02f; _line.endWidth = 0.05f;
			_line.material = new Material(Shader.Find("Unlit/Transparent Colored"));

		}

		private void Update()
		{
			if (IsFishing)
			{
				// The line flies on each frame; a surface within this frame's flight stops or bounces it.
				if (_flying)
				{
					// The ray length is one fixed step of travel at the current speed.
					var isHit = Physics.Raycast(_position, _velocity, out var hit, _velocity.magnitude * Time.fixedDeltaTime);
					// Compares with the ground height from Drop, not with this frame's hit; the
					// landing block below then runs on the next frame.
					if (_position.y <= _hit.point.y)
					{
						_position = _hit.point;

						_flying = false;
						_velocity = Vector3.zero;
						return;
					}

					if (isHit && Physics.Raycast(hit.point, Vector3.down, out var hit2, 0.027f) && hit2.collider == hit.collider)
					{
						_velocity = _velocity.normalized;
						// Reflects the direction and sets the speed that covers the hit distance
						// in one step, then keeps 31% of it: 0.1 units at a 0.02 step gives 5,
						// then 1.55.
						_velocity = Vector3.Reflect(_velocity, hit.normal) * (hit.distance / Time.fixedDeltaTime);
						_position = hit.point;
						_velocity *= 0.31f;
						_peckCount--;

						// On the third bounce the float stops in place.
						if (_peckCount == 0)
						{
							_flying = false;
							_velocity = Vector3.zero;

							return;
						}
					}
					else
					{
						_velocity.y -= _gravity * Time.fixedDeltaTime;
						_position += _velocity * Time.fixedDeltaTime;
					}
				}

				if (_position.y <= _hit.point.y)
				{
					_position = _hit.point;
					IsFishing = false;
					_flying = false;
					_velocity = Vector3.zero;
					_previous = transform.position; ;

					var bucket = UnityEngine.Object.FindObjectsOfType<Bucket>();

					var part = transform.parent.GetComponent<Grass>();

					// A catch needs a Grass on the parent, at least one Bucket in the scene and no
					// bounce during the flight.
					if (part != null && bucket.Length > 0 && _peckCount == 3)
					{
						part.CatchFish(bucket.Select(b => b.transform).ToArray());
						_onCollide?.Invoke();
					}
					else
					{
						_onMiss?.Invoke();
						if (part != null)
							part.Shake();
					}
				}
				
				// With _startPosition set to this transform by Listen, the second point sits 0.35
				// × 0.75 = 26.25% of the way from start to float and the third at 75%, which bends
				// the line.
				_line.SetPositions(new []
				{
					_startPosition.localPosition,
					Vector3.Lerp(Vector3.Lerp(_startPosition.localPosition, _position, 0.35f), transform.localPosition, 0.25f),
					Vector3.Lerp(_startPosition.localPosition, _position, 0.75f),
					_position				
				});
			}
		}
		
		public void Drop()
		{
			IsFishing = true;
			_line.enabled = true;
			_velocity = transform.forward * _speed;

			const float maxDistance = 20f;
			
			// The cast starts only if terrain lies within 20 units below; otherwise the line is
			// turned off and the no-water event is raised.
			if (Physics.Raycast(transform.position, Vector3.down, out _hit, maxDistance, CalculateLayerMasks.Terrain))
			{
				_position = transform.position;
				_previous = _position;

				_peckCount = 3;
				_flying = true;
			}
			else
			{
				Disable();
				OnAction.OnNoValidWaterPlace?.Invoke();
			}
		}

		public void Disable()
		{
			IsFishing = false;
			_flying = false;
			_line.enabled = false;
		}

		public void Listen(Action onCollide, Action onMiss)
		{
			_onCollide = onCollide;
			_onMiss = onMiss;

			_startPosition = transform;
		}
		
		public void Unlisten() {
			_startPosition = null;
		}

		/// <summary>
		/// Fishing on its own (the rod keeps casting) and the rod's level; isFishing is IsFishing.
		/// </summary>
		public bool isAlwaysFishing;
		public int Level;

		public bool isFishing
		{
			get => IsFishing;
			set => IsFishing = value;
		}
	}
}
