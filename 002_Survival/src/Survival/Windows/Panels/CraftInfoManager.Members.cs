using Things.Models;

namespace Survival.Windows.Panels
{
    public partial class CraftInfoManager
    {
        /// <summary>
        /// The crafting window opens the panel on a recipe it picked (none keeps the one shown):
        /// the panel shows it and listens.
        /// </summary>
        public void Open(object value = null)
        {
            if (value is Recipe recipe)
                _selected = recipe;
            Unlisten();
            _panel.Attach();
            if (_selected != null)
                Listen();
        }

        /// <summary>
        /// What the lost constructor joined: a craft started here goes to the crafting queue, and
        /// one it finished refreshes the panel.
        /// </summary>
        [Zenject.Inject]
        private void Construct()
        {
            _builder.StartCraftingSignal.Add(x => _queue.Enqueue(x.Recipe, x.Quantity));
            _onItemCrafted.Add(OnItemCrafted);
        }

        public void Close()
        {
            Unlisten();
            Detach();
        }

        /// <summary>
        /// A recipe can be made when the container materials are counted from holds its ingredients.
        /// </summary>
        private bool CanCreate(Recipe recipe) => GetContainer().HasEnoughForCrafting(recipe.Ingredients);
    }
}
