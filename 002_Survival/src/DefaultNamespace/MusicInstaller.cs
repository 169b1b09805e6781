/*
 * Binds the scene's serialized Music object in the Zenject container as one shared instance for
 * injection.
 */
using Audio;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
	public class MusicInstaller : MonoInstaller
	{
		[SerializeField]
		private Music _music;

		public override void InstallBindings()
		{
			Container.Bind<Music>().FromInstance(_music).AsSingle();
		}
	}
}
