/*
 * Show asks the injected windows controller to open the MapComplexManager window, passing it a new
 * MapManagerOpenData.
 */
using Acme.Gui.Controllers;
using Survival.GlobalMap.MapView.MapComplex;
using Survival.Views.PrimitiveView;
using UnityEngine;
using Zenject;

namespace Other
{
	public class MapComplexStarter
	{
		private readonly WindowsController _windows;

		/// <summary>
		/// Opens the global map's window.
		/// </summary>
		public void Show()
		{
			_windows.Open<MapComplexManager, MapManagerOpenData>(new MapManagerOpenData());
		}
	}
}
