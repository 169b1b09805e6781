using Acme.Gui.Controllers;
using Survival.Views.PrimitiveView;
using UnityEngine;
using Zenject;

namespace Other
{
	public class MapComplexStarter
	{
		private readonly WindowsController _windows;

		/// <summary>
		/// Show has no body, so no window is shown.
		/// </summary>
		public void Show()
		{
		}
	}
}
