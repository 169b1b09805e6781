namespace Survival.Signals
{
    /// <summary>
    /// The pickaxe hit a resource.
    /// </summary>
    public class PickaxeHit : Signal
    {
    }
}
