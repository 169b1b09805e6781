/*
 * A Zenject ScriptableObject installer that registers the LocalPushManager settings edited on this
 * asset as one shared instance, so any class can inject them.
 */
using Push.Local;
using UnityEngine;
using Zenject;

namespace Installers
{
	[CreateAssetMenu]
	public class LocalPushSettingsInstaller : ScriptableObjectInstaller<LocalPushSettingsInstaller>
	{
		[SerializeField]
		private LocalPushManager.Settings _settings;

		public override void InstallBindings()
		{
			Container.Bind<LocalPushManager.Settings>().FromInstance(_settings).AsSingle();
		}
	}
}
