namespace RateUs
{
    /// <summary>
    /// Signal to open the rate-us window.
    /// </summary>
    public class OpenRateUsWindowSignal
    {
    }
}
