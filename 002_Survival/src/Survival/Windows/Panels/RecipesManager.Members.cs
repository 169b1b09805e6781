using System.Collections.Generic;
using System.Linq;
using Things.Models;

namespace Survival.Windows.Panels
{
	public partial class RecipesManager
	{
		private readonly Items _items;
		private List<Recipe> _shown = new List<Recipe>();

		/// <summary>
		/// The crafting window opens the list on the recipes the player sees, in their order: a slot
		/// tapped selects its recipe.
		/// </summary>
		public void Open(object value = null)
		{
			_shown = _items.Recipes.Where(recipe => recipe.IsVisible).OrderBy(recipe => recipe.Order).ToList();
			_view.SetRecipes(_shown);
			_view.Listen(index => _onSelect.Invoke(_shown[index]));
			_view.Show();
		}

		public void Close() => _view.Unlisten();
	}
}
