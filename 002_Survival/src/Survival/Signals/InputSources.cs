namespace Survival.Signals
{
    /// <summary>
    /// The player's input sources that can be locked one by one (see LockInput).
    /// </summary>
    public enum InputSources
    {
        Vertical,
        Horizontal,
        Jump,
    }
}
