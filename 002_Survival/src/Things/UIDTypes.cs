namespace Things
{
    /// <summary>
    /// The kinds of the stations whose upgrade for dublons is priced and recorded apart.
    /// </summary>
    public static class UIDTypes
    {
        public const string STATION_3_3 = "station_3_3";
        public const string STATION_4_3 = "station_4_3";
        public const string STATION_4_3_HOUSE = "station_4_3_house";
    }
}
