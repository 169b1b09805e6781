using NewBuild.GameDesignerData;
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
		
		public override void InstallBindings()
		{
			InstallLimits();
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
	}
}
