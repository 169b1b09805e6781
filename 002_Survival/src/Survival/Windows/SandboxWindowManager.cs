/*
 * Small window that offers sandbox mode. Play sends an analytics event, sets the static
 * SaveGameManager.SandboxEnabled flag and loads the game scene. Close runs back navigation.
 */
using Acme.Analytics;
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using Adrvertise;
using LoadLevelManager.Signals;
using Save;
using Survival.Views;
using UnityEngine;

namespace Survival.Windows
{
	public class SandboxWindowManager : AbstractWindowManager
	{
		private readonly global::Survival.Views.SandboxWindow _view;
		private readonly OnBack _onBack;
		private readonly Other.Loading _loading;

		private readonly SaveGameManager _saveGameManager;
		private readonly AnalyticsRaft _analytics;

		public override void Show()
		{
			base.Show();
		}

		public override void Listen()
		{
			_view.Close.onClick.AddListener(OnClose);
			_view.Play.onClick.AddListener(OnPlay);
		}
		
		private void OnPlay()
		{
			_analytics.SendEvent("sandbox_play");
			// The flag is static, so it is set before loading starts and keeps its value across
			// the scene load.
			SaveGameManager.SandboxEnabled = true;
			_loading.LoadScene("GameScene");
		}
 
		private void OnClose()
		{
			_onBack.Execute();
		}
 
	}
}
