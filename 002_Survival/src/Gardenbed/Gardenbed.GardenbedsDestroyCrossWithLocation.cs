using System;
using Data.Location.Places;
using DefaultNamespace;
using UnityEngine;
using Zenject;

namespace Gardenbed
{
	/// <summary>
	/// A Zenject container calls Dispose only if this is bound as IDisposable.
	/// </summary>
	public class GardenbedsDestroyCrossWithLocation : IDisposable
	{
		private void OnPlaceCreate(GameObject go)
		{
		}

		public void Dispose()
		{
		}

		private readonly PlaceCreated _placeCreated;

		private readonly PlaceChecker _placeChecker;

		private readonly GardenbedFabric _fabric;
	}
}
