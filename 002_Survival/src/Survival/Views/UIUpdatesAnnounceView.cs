/*
 * Window announcing an update. Set writes the version and header labels, Listen binds the close
 * and more buttons to the caller's callbacks, and Unlisten removes those bindings from both
 * buttons.
 */
using System;
using Acme.Gui.Abstractions;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views
{
	public class UIUpdatesAnnounceView : AbstractWindowPrefab
	{
		#region Fields

		[SerializeField] private Text _version;
		[SerializeField] private Text _header;
		
		[SerializeField] private UISimpleButton _close;
		[SerializeField] private UISimpleButton _more;

		#endregion

		#region Listeners and unsubscribes

		public void Listen(Action onBack, Action onMore)
		{
			_close.OnClick(onBack);
			_more.OnClick(onMore);
		}
		
		public override void Unlisten()
		{
			_close.Unlisten();
			_more.Unlisten();
		}
		
		#endregion

		#region Particular methods

		public void Set(string version, string header, string text)
		{
			_version.text = version;
			_header.text = header;
		}

		#endregion
	}
}
