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
		/// <summary>
		/// Once a drop container is picked up, the markers that lead to the drops are taken off.
		/// </summary>
		public void Initialize()
		{
			_onPickupDropContainer.Listen(RemoveMarkers);
		}

		/// <summary>
		/// Puts a marker over each drop container, announced for the HUD.
		/// </summary>
		public void CreateMarkers(List<DropContainerComponent> pickables, bool withArrow)
		{
			foreach (var drop in pickables)
			{
				var marker = new Marker
				{
					Uid = "drop" + drop.GetInstanceID(),
					Position = drop.transform.position,
					WithArrow = withArrow
				};
				_markers.Add(marker);
				_listenMarker.Dispatch(marker);
			}
		}

		/// <summary>
		/// The index of the marker over that drop container, or -1.
		/// </summary>
		public int GetMarkerIndex(DropContainerComponent drop)
		{
			return _markers.FindIndex(x => x.Uid == "drop" + drop.GetInstanceID());
		}

		private void RemoveMarkers()
		{
			_markers.ForEach(_unlistenMarker.Dispatch);
			_markers.Clear();
		}

		private readonly ListenMarker _listenMarker;

		private readonly UnlistenMarker _unlistenMarker;

		private readonly OnPickupDropContainer _onPickupDropContainer;

		private readonly List<Marker> _markers;
	}
}
