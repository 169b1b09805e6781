/*
 * Removes garden beds that stand inside a newly created place; it listens to the place-created
 * event from Initialize until Dispose.
 */
using System;
using Data.Location.Places;
using DefaultNamespace;
using UnityEngine;
using Zenject;

namespace Gardenbed
{
	public class GardenbedsDestroyCrossWithLocation : IInitializable, IDisposable
	{
		public void Initialize()
		{
			_placeCreated.OnEvent += OnPlaceCreate;
		}

		/// <summary>
		/// The garden beds that stand inside the new place go.
		/// </summary>
		private void OnPlaceCreate(GameObject go)
		{
			var crossing = _fabric.GetAll().FindAll(x =>
			{
				var location = _placeChecker.GetPointLocation(x.Position);
				// A bed matches when its position lies in a place with the new object's instance
				// id; a position outside any place never matches.
				return location != null && location.InstanceId == go.GetInstanceID();
			});
			if (crossing.Count > 0)
				_fabric.Destroy(crossing);
		}

		public void Dispose()
		{
			_placeCreated.OnEvent -= OnPlaceCreate;
		}

		private readonly PlaceCreated _placeCreated;

		private readonly PlaceChecker _placeChecker;

		private readonly GardenbedFabric _fabric;
	}
}
