/*
 * Boom gives every child Rigidbody an upward impulse, hides this object, and then signals that the
 * parent interaction object can be used again.
 */
using InteractionObjects;
using UnityEngine;
using Zenject;

namespace Other
{
	public class Explosion : MonoBehaviour
	{
		[Inject] private InteractionObjectsInstaller.InteractionEnable _interactionEnable;
		private Rigidbody[] _bodies;
		private void Start()
		{
			// Bodies are cached here, so Boom relies on Start having run first.
			_bodies = GetComponentsInChildren<Rigidbody>();
		}

		public void Boom()
		{
			foreach (var body in _bodies)
				body.AddForce(new Vector3(0,100,0) * 0.15f, ForceMode.Impulse);
			gameObject.SetActive(false);
			// The ?. passes a null Uid when no InteractionObjectComponent exists above.
			_interactionEnable.Invoke(GetComponentInParent<InteractionObjectComponent>()?.Uid);
		}
	}
}
