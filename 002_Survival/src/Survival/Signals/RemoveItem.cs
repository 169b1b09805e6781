namespace Survival.Signals
{
    /// <summary>
    /// Removes an item.
    /// </summary>
    public class RemoveItem : Signal
    {
        private readonly Zenject.DiContainer _container;

        /// <summary>
        /// Takes one of the item out of the player's things, then tells who listens.
        /// </summary>
        public void Dispatch(string uid, object sender)
        {
            _container.Resolve<Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>().PlayerContainer.Remove(uid, 1);
            Invoke();
        }
    }
}
