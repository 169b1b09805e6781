namespace Other
{
	public class RedMarkManager
	{
		private readonly Survival.Controllers.PlayerManager _playerManager;

		private readonly Containers.Controllers.StackContainer _container;

		private readonly Things.Models.Items _items;

		private readonly DefaultNamespace.NewBuildProxyHelper _builder;

		/// <summary>
		/// Shown while a recipe the player knows can be made now: its resources are at hand and it
		/// is not a single building already built.
		/// </summary>
		public bool IsRedMarkerVisible()
		{
			var known = _playerManager.GetPlayerJson().RecipeUids;
			return _items.Recipes.Exists(r => known.Contains(r.Uid) && IsEnoughResources(r) && !(IsSingle(r) && IsBuilded(r)));
		}

		public bool IsBuilded(Things.Models.Recipe recipe)
		{
			return _builder.IsItemAlreadyBuilded(recipe.Result.Thing);
		}

		public bool IsSingle(Things.Models.Recipe recipe)
		{
			return _items.GetOrNull(recipe.Result.Thing)?.Single == true;
		}

		public bool IsEnoughResources(Things.Models.Recipe recipe)
		{
			return _container.IsEnoughResourcesForRecipe(recipe);
		}
	}
}
