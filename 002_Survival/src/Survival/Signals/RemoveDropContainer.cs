namespace Survival.Signals
{
    /// <summary>
    /// Removes the current drop container.
    /// </summary>
    public class RemoveDropContainer : Signal
    {
        /// <summary>
        /// Removes the current drop container once what it gave (the result) is had.
        /// </summary>
        public void Remove(Survival.Controllers.ItemsForAdd result) => Invoke();

        /// <summary>
        /// Removes the current drop container, the one at the selected place.
        /// </summary>
        public void Execute(int index) => Invoke();
    }
}
