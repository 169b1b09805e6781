namespace Survival.Controllers
{
    /// <summary>
    /// Collects the floating items.
    /// </summary>
    public class CollectItems
    {
    }
}
