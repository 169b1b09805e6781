namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// The seconds left of an offer, handed to its cell (nothing here counts them down).
    /// </summary>
    public class DayTimerModel
    {
        public DayTimerModel(int seconds)
        {
        }
    }
}
