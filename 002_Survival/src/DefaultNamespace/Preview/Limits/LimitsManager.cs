namespace DefaultNamespace.Preview.Limits
{
    /// <summary>
    /// Keeps the limits of the buildings.
    /// </summary>
    public class LimitsManager
    {
        public void Action()
        {
        }

        public void Dispose()
        {
        }
    }
}
