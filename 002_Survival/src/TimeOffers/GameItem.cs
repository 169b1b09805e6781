namespace TimeOffers
{
    /// <summary>
    /// An item an offer gives: its key (also its icon's name) and how many.
    /// </summary>
    public class GameItem
    {
        public string Key;
        public int Count;
    }
}
