namespace Const
{
    /// <summary>
    /// The icons of the rows the craft and character panels list, and the fist's weapon uid.
    /// </summary>
    public static class Const
    {
        public const string DAMAGE = "damage";
        public const string DURABILITY = "durability";
        public const string ARMOR = "armor";
        public const string FIST = "fist";

        // The station upgradable panel's texts, and the keys of the counters it keeps.
        public const string Buy = "station_upgradable_buy", BuyConstruct = "station_upgradable_buy_construct", ComeBack = "station_upgradable_come_back", Advertisement = "station_upgradable_advertisement";
        public const string PROCESSES = "StationUpgradable.Processes", SPEAD_UP = "StationUpgradable.SpeedUp", FAST_TIMER = "StationUpgradable.FastTimer", FIRST_BUY = "StationUpgradable.FirstBuy", STATIONS_FIRST_QUEST = "stations_first_quest";
        public const string POCKET = "pocket";
    }
}
