using Observer;
using Observer.Interfaces;
using UnityEngine;
using Zenject;

namespace Other
{
	public class NightLight : MonoBehaviour
	{
		/// <summary>
		/// Zenject fills this only when a container injects the object; plain Instantiate leaves it
		/// null.
		/// </summary>
		[Inject]
		private ObserverManager _observerManager;

		private IObserverLite<Enums.DayState> _isDay;

		private void Start()
		{
		}

		protected virtual void IsDayOnUpdate(Enums.DayState state)
		{
		}

		private void OnDestroy()
		{
		}
	}
}
