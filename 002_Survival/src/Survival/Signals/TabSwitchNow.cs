namespace Survival.Signals
{
    /// <summary>
    /// A tab is to be switched now.
    /// </summary>
    public class TabSwitchNow : Signal<string>
    {
    }
}
