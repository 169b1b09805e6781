namespace DefaultNamespace.Preview.Limits
{
    /// <summary>
    /// Keeps the limits of the buildings.
    /// </summary>
    public class LimitsManager
    {
    }
}
