namespace Dublons.Signals
{
    /// <summary>
    /// A station's upgrade to speed up for dublons: its price, the seconds left, the price of
    /// scheduling it, the station.
    /// </summary>
    public class SignalValue
    {
        public int Dublons;
        public int Seconds;
        public int costToScheduleTool;
        public string StationUid;
    }
}
