/*
 * Zenject installer for the dialog feature: binds the listener non-lazily so it subscribes at
 * startup, plus the statistics event source, starter, window manager, and the inspector-assigned
 * view and data asset the other classes depend on.
 */
using System;
using DefaultNamespace.ModernDialogs.Data;
using DefaultNamespace.ModernDialogs.Interface;
using DefaultNamespace.ModernDialogs.Interface.Window;
using DefaultNamespace.ModernQuestsSystem.EventsSource;
using Installers;
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

namespace DefaultNamespace.ModernDialogs
{
	public class ModernDialogsInstaller : SimpleBaseMonoInstaller
	{
		[SerializeField]
		private ModernDialogData _data;

		[SerializeField]
		private ModernDialogWindowView _view;
		
		public override void InstallBindings()
		{
			Container
				.Bind<StartModernDialogSignal>()
				.AsSingle();
			
			Container
				.BindInterfacesAndSelfTo<ModernDialogListener>()
				.AsSingle()
				.NonLazy();

			// Binding interfaces also registers its IInitializable and IDisposable hooks, so
			// Zenject subscribes and unsubscribes it.
			Container
					.BindInterfacesTo<StatisticsEventsSourceForDialogs>()
					.AsSingle();		
			
			InstallInterface();
		}

		private void InstallInterface()
		{
			Container
				.Bind<IModernDialogStarter>()
				.To<ModernDialogStarter>()
				.AsSingle();
			
			Container
				.Bind<ModernDialogWindowManager>()
				.AsSingle()
				.NonLazy();

			Container.BindInstance(_view);
			
			Container
				.Bind<ModernDialogData>()
				.FromInstance(_data)
				.AsSingle();
		}
	}
}
