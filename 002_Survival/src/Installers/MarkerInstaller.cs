using System.Collections.Generic;
using DropContainers;
using Markers.Models;
using Markers.Signals;
using Zenject;

namespace Installers
{
	/// <summary>
	/// Zenject calls Initialize once after the object graph is built, but only if this class is
	/// bound through its IInitializable interface.
	/// </summary>
	public class MarkerInstaller : IInitializable
	{
		public void Initialize()
		{
		}

		public void CreateMarkers(List<DropContainerComponent> pickables, bool withArrow)
		{
		}

		public int GetMarkerIndex(DropContainerComponent drop)
		{
			return default(int);
		}

		private readonly ListenMarker _listenMarker;

		private readonly UnlistenMarker _unlistenMarker;

		private readonly OnPickupDropContainer _onPickupDropContainer;

		private readonly List<Marker> _markers;
	}
}
