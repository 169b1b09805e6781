namespace Survival.Signals
{
    /// <summary>
    /// An enemy escaped.
    /// </summary>
    public class EnemyEscape : Signal
    {
    }
}
