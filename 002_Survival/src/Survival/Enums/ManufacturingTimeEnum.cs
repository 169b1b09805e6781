namespace Survival.Enums
{
    /// <summary>
    /// How long a building's making takes, by tier.
    /// </summary>
    public enum ManufacturingTimeEnum
    {
        FirstTimer,
        SecondTimer,
        ThirdTimer
    }
}
