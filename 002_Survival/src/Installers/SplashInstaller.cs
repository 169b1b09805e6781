using Survival.Hints;
using Survival.Utils;
using UnityEngine;
using Zenject;

namespace Installers
{
	public class SplashInstaller : BaseMonoInstaller
	{
		[SerializeField] private Survival.Hints.Hints _hints;

		/// <summary>
		/// The splash scene needs no signals, windows or managers; its other binding is the hints
		/// of the loading screen.
		/// </summary>
		protected override void InstallSignals()
		{
		}

		protected override void InstallWindows()
		{
		}

		protected override void InstallManagers()
		{
		}

		/// <summary>
		/// The loading screen's hints.
		/// </summary>
		protected override void InstallOthers()
		{
			Container.Bind<Survival.Hints.Hints>().FromInstance(_hints).AsSingle();
		}

		/// <summary>
		/// Editor-only helper from the component context menu; it wipes every saved preference, not
		/// just the splash ones.
		/// </summary>
		[ContextMenu("Clear Prefs")]
		private void ClearPrefs()
		{
			PlayerPrefs.DeleteAll();
		}

		/// <summary>
		/// Removes downloaded asset bundle cache entries, forcing them to be fetched again on next
		/// use.
		/// </summary>
		[ContextMenu("Clear Cache")]
		private void ClearCache()
		{
			Caching.ClearCache();
		}
	}
}
