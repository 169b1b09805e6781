using System;
using NewBuild.GameDesignerData;
using DefaultNamespace.Data;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
	/// <summary>
	/// Binds one limit checker built from the construction list.
	/// </summary>
	public class NewBuildInstaller : MonoInstaller
	{
		[SerializeField] private NewConstructions _constructions;
		[SerializeField] private NewBuildSettings _settings;
		[SerializeField] private NewBuildView _view;
		
		public override void InstallBindings()
		{
			InstallLimits();
			InstallBuild();
		}

		/// <summary>
		/// The building facade, its preview and replacer over the placed constructions, the scene's
		/// views and the construction prefabs from Resources.
		/// </summary>
		private void InstallBuild()
		{
			Container.BindInstance(_constructions);
			Container.BindInstance(_settings);
			var data = ScriptableObject.CreateInstance<NewBuildData>();
			data.Data = _constructions;
			Container.BindInstance(data);
			Container.BindInstance(_view.BuildView);
			Container.BindInstance(_view.PreviewView);
			// The four neighbour cells a piece is checked against.
			Container.BindInstance(new[] { Vector3.forward, Vector3.right, Vector3.back, Vector3.left });
			Container.Bind<IConstructionSource>().To<ConstructionSourceForRaft>().AsSingle();
			Container.Bind<BuildNow>().AsSingle();
			Container.BindInterfacesAndSelfTo<NewBuild>().AsSingle();
			Container.Bind<INewBuildPreview>().To<NewBuildPreview>().AsSingle();
			Container.BindInterfacesTo<NewBuildReplacer>().AsSingle();
			// The Build activity with the builder it places through and its limits.
			Container.BindInterfacesAndSelfTo<NewBuildProxyBuilder>().AsSingle();
			Container.Bind<Preview.Limits.LimitsManager>().AsSingle();
			Container.Bind<global::Survival.Activities.Build>().AsSingle();
		}

		private void InstallLimits()
		{
			var limits = new LimitsData();
			var data = _constructions.Constructions;
			foreach (var construction in data)
			{
				// A limit of 0 means unlimited, so such constructions are not added.
				if (construction.Limit == 0) continue;
				limits.Add(construction.Uid, construction.Limit);
			}

			var limit = new LimitChecker(limits, _settings);
			Container.Bind<ILimitChecker>().FromInstance(limit);
		}

		/// <summary>
		/// Builds a construction from a prefab key and tells its listeners what was built.
		/// </summary>
		public class BuildNow : Signal<NewBuildValue, GameObject>
		{
			/// <summary>
			/// Builds the prefab of the key turned by rotate degrees and raised by height, hands the
			/// instance to onBuild, then tells the listeners.
			/// </summary>
			public void Load(string key, bool isPlayerSide, float rotate, float height, bool isLoad, Action<GameObject> onBuild)
			{
				var instance = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(key));
				instance.transform.Rotate(0, rotate, 0);
				instance.transform.position += Vector3.up * height;
				onBuild?.Invoke(instance);
				Invoke(new NewBuildValue { Uid = key, Position = instance.transform.position, Angle = instance.transform.eulerAngles }, instance);
			}

			/// <summary>
			/// An ordinary building of the key (with its ordinary and extra prefabs) turned by
			/// rotate degrees.
			/// </summary>
			public void Load(string key, NewConstructionsValue[] ordinaryPrefabs, NewConstructionsValue[] extraPrefabs,
				bool isOrdinary, bool isProxy, int rotate, bool isLoad, Action<GameObject> onBuild)
			{
				Load(key, false, rotate, 0f, isLoad, onBuild);
			}
		}
	}
}
