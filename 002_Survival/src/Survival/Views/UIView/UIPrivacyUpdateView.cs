/*
 * A privacy update window whose accept and more buttons play a click and run the callbacks given
 * to Listen; Unlisten removes them again.
 */
namespace Survival.Views.UIView
{
	using System;
	using Acme;
	using Acme.Gui.Abstractions;
	using Survival.Game.Audio;
	using Survival.Widgets.UI.Button;
	using UnityEngine;

	public class UIPrivacyUpdateView : AbstractWindowPrefab
	{
		[SerializeField]
		private UISimpleButton _accept;

		[SerializeField]
		private UISimpleButton _more;

		public override void Unlisten()
		{
			_accept.Unlisten();
			_more.Unlisten();
		}

		public void Listen(Action onAccept, Action onMore)
		{
			_accept.Listen(CommonAudio.PlayClick, onAccept);
			_more.Listen(CommonAudio.PlayClick, onMore);
		}
	}
}
