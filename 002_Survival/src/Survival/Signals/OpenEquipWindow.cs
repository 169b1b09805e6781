namespace Survival.Signals
{
    /// <summary>
    /// Opens the equipment window.
    /// </summary>
    public class OpenEquipWindow : Signal
    {
    }
}
