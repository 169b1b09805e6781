namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// The seconds left of an offer, as its cell counts them down.
    /// </summary>
    public class DayTimerModel
    {
        public readonly int Seconds;

        public DayTimerModel(int seconds)
        {
            Seconds = seconds;
        }
    }
}
