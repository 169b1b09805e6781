using System;
using Construct.Intereface;
using Other.ChangesOnStation;
using UnityEngine;

namespace Survival.Components {
	/// <summary>
	/// Station marker that shows growth progress. Uid identifies the marker, and Station names the
	/// station it belongs to.
	/// </summary>
	public class UIStationComponent : MonoBehaviour, IDestroyable {
		[SerializeField] private string _station;

		private string _uid;
		private IChangesOnStation _changer;
		private bool _notGrowOnComponent;

		public string Station => _station;

		public string Uid {
			get => _uid;
			set => _uid = value;
		}

		public event Action Disposed;

		public void OnDestroyed() { }

		/// <summary>
		/// Receives the station's growth progress as a percent.
		/// </summary>
		public void Change(float percent) { }

		private Models.StationInstance _instance;

		/// <summary>
		/// The station components in the scene; the production of the station this one stands for (the stations set it as they make it).
		/// </summary>
		public static UIStationComponent[] UIStationComponents => FindObjectsOfType<UIStationComponent>();

		public Models.StationInstance GetStationInstance() => _instance;

		public void SetStationInstance(Models.StationInstance instance) => _instance = instance;

		/// <summary>
		/// A station standing in the scene is kept by the stations as the scene injects it.
		/// </summary>
		[Zenject.Inject]
		private void Register(Controllers.StationManager stations) => stations.Add(this, Vector3.zero);
	}
}
