/// <summary>
/// The game's fixed names and numbers, grouped by what they name.
/// </summary>
public static class Constants
{
    public static class Tags
    {
        public static class Stations
        {
            public const string CACHIER = "cachier";
        }

        public static class Items
        {
            public const string STORAGE = "storage";
            public const string BACKPACK_1 = "backpack_1";
            public const string BACKPACK_2 = "backpack_2";
        }

        /// <summary>
        /// Scene tags: the player, and the markers of places where nothing may be built.
        /// </summary>
        public const string PLAYER = "Player";
        public const string NO_BUILD_ZONE = "NoBuildZone";
        public const string NO_BUILD_ZONE_PREVIEW = "NoBuildZonePreview";
    }

    public static class Localization
    {
        public static class Keys
        {
            public static class Windows
            {
                public static class Premium
                {
                    public const string FIRST = "windows.premium.first";
                    public const string BEFORE_DISCOUNT_TEXT = "windows.premium.before_discount_text";
                    public const string AFTER_DISCOUNT_TEXT = "windows.premium.after_discount_text";
                }
            }
        }
    }

    /// <summary>
    /// The container layouts share one atlas; each layout's settings are bound under its own id.
    /// </summary>
    public static class Atlases
    {
        public const string CONTAINERS_ATLAS = "containers";
        public const string BELT_ATLAS = "belt";
        public const string BACKPACK_ATLAS = "backpack";
        public const string EQUIPMENT_ATLAS = "equipment";
    }

    public static class Enemies
    {
        public const string ARCTIC_SHRAK = "arctic_shark";
        public const string SPIDER = "spider";
        /// <summary>
        /// Resources folder of the enemy prefabs, followed by the enemy's uid.
        /// </summary>
        public const string PREFAB = "Enemies/";

        /// <summary>
        /// The statistic of the enemies killed.
        /// </summary>
        public const string KILLED = "enemies.killed";
    }

    /// <summary>
    /// The scene object the location's decorations (and its enemies) sit under.
    /// </summary>
    public const string DECORATIONS_ROOT = "Decorations";

    public static class Secs
    {
        public const int MINUTE = 60;
    }

    /// <summary>
    /// The global map's journeys: the speed at which a journey counts as a line fight, the delays of
    /// outdoorsmen's and recruits' journeys (seconds) and the fixed points journeys are measured from.
    /// </summary>
    public const int P_LINE_FIGHT_CORRECT_SPEED = 10;
    public const int P_OUTDOORSMAN_DELTAY_START = 0;
    public const int RECRUIT_ADD_TIME_S = 0;
    public static readonly UnityEngine.Vector3 StartPointForCalcs = UnityEngine.Vector3.zero;
    public static readonly UnityEngine.Vector3 TANYUSHA_POSTITION = UnityEngine.Vector3.zero;

    public static class Ads
    {
        public const string ADS_INTERSTITIAL = "interstitial";
    }

    /// <summary>
    /// The game-attempts post: its address on the server and its fields.
    /// </summary>
    public const string PostAttemptsUrl = "attempts";
    public const string Type = "type";
    public const string VerificationCode = "verification_code";
    public const string Result = "result";
    public const string Version = "version";

    /// <summary>
    /// The dublon chest's timer on the HUD (seconds), and how long after a pause its dublons are not shown (30 s in ticks).
    /// </summary>
    public const float DelayADTime = 30f;
    public const long MaxTimeShowDublonInTicks = 300_000_000;

    /// <summary>
    /// The making times' names, as the statistics count them.
    /// </summary>
    public static class Mefs
    {
        public static string Map(Survival.Enums.ManufacturingTimeEnum timer) => timer.ToString();
    }

    /// <summary>
    /// What a place answers when no video is ready there: the speed-up is paid in dublons.
    /// </summary>
    public const string TEASER = "teaser";

    /// <summary>
    /// A station's output slots: the centre one (the head of the queue) and the first after it.
    /// </summary>
    public const int CenterOutput = 0;
    public const int FirstOutput = 1;
}
