namespace Survival.Signals
{
    /// <summary>
    /// The backpack window closed.
    /// </summary>
    public class BackpackClose : Signal
    {
        /// <summary>
        /// Closes the backpack (when asked to).
        /// </summary>
        public void Invoke(bool close)
        {
            if (close)
                Invoke();
        }
    }
}
