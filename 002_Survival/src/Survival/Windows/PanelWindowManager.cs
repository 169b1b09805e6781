/*
 * Abstract base for windows built on panels of type T, where T implements IPanel. It holds a panel
 * list and one HudWindowModel per instance, with empty Listen and Unlisten methods that subclasses
 * can override.
 */
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;

namespace Survival.Windows
{
	public abstract class PanelWindowManager<T> : AbstractWindowManager where T : IPanel
	{
		private readonly List<T> _panels;

		/// <summary>
		/// What the window hands its view.
		/// </summary>
		protected Survival.Models.HudWindowModel Model { get; } = new Survival.Models.HudWindowModel();

		public override void Listen()
		{
		}

		public override void Unlisten()
		{
		}
	}
}
