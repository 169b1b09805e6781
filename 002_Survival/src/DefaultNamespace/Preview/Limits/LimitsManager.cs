namespace DefaultNamespace.Preview.Limits
{
    /// <summary>
    /// Keeps the limits of the buildings.
    /// </summary>
    public class LimitsManager
    {
        /// <summary>
        /// True while a construction is being placed, so its limits are kept.
        /// </summary>
        public bool IsActive { get; private set; }

        public void Action() => IsActive = true;

        public void Dispose() => IsActive = false;
    }
}
