/*
 * Shows a privacy-policy update window with two actions. Accepting records consent through the
 * data service and, once the window has hidden, opens the premium window. The other action opens
 * the policy page in the browser.
 */
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using LoadLevelManager.Signals;
using MainScreen.Premium;
using Survival.Signals;
using Survival.Views.UIView;
using UnityEngine;
using Zenject;

namespace Survival.Windows
{
	public class PrivacyUpdateManager : AbstractWindowManager
	{
		private readonly UIPrivacyUpdateView _view;
		private readonly IDataService _dataService;
		private readonly Transitions _transitions;
		private readonly WindowsController _windows;
		private readonly OnBack _onBack;

		private const string Link = "http://privacy.example/privacy.html";
		
		public override void Listen()
		{
			_view.Listen(OnAccept, OnMore);
		}

		private void OnAccept()
		{	
			_dataService.AcceptPrivacy();
			
			// The premium window opens in the hide callback, so it appears only after this window
			// has finished hiding.
			Hide(()=> _transitions.Premium.Open());
		}

		private void OnMore()
		{
			Application.OpenURL(Link);
		}

		public class Transitions
		{
			public readonly OpenSignal<PremiumWindowNewManager> Premium;
		}
	}
}
