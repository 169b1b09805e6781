namespace Other
{
	public class RedMarkManager
	{
		private readonly Survival.Controllers.PlayerManager _playerManager;

		private readonly Containers.Controllers.StackContainer _container;

		private readonly Things.Models.Items _items;

		private readonly DefaultNamespace.NewBuildProxyHelper _builder;

		public bool IsRedMarkerVisible()
		{
			return default(bool);
		}

		public bool IsBuilded(Things.Models.Recipe recipe)
		{
			return default(bool);
		}

		public bool IsSingle(Things.Models.Recipe recipe)
		{
			return default(bool);
		}

		public bool IsEnoughResources(Things.Models.Recipe recipe)
		{
			return default(bool);
		}
	}
}
