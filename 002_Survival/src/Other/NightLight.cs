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

		/// <summary>
		/// Follows the world's day and night (the day state the sun sets).
		/// </summary>
		private void Start()
		{
			_isDay = _observerManager.GetObserver<Enums.DayState>(nameof(Enums.DayState));
			_isDay.Update += IsDayOnUpdate;
			IsDayOnUpdate(_isDay.Value);
		}

		/// <summary>
		/// The lights are on at night only.
		/// </summary>
		protected virtual void IsDayOnUpdate(Enums.DayState state)
		{
			foreach (var light in GetComponentsInChildren<UnityEngine.Light>(true))
				light.enabled = state == Enums.DayState.Night;
		}

		private void OnDestroy()
		{
			if (_isDay != null)
				_isDay.Update -= IsDayOnUpdate;
		}
	}
}
