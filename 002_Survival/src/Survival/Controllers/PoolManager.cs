namespace Survival.Controllers
{
    /// <summary>
    /// Keeps pools of objects to reuse.
    /// </summary>
    public class PoolManager
    {
    }
}
