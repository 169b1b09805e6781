namespace Acme.Localization.Controllers
{
    /// <summary>
    /// The keys of the texts of the upgrade for dublons: its cost, and whether the player has enough.
    /// </summary>
    public static class LocalizationKeys
    {
        public const string ELDERIO_COSTS = "ELDERIO_COSTS";
        public const string ELDERIO_PLAYER_ENOUGH_DUBLONS = "ELDERIO_PLAYER_ENOUGH_DUBLONS";
        public const string ELDERIO_PLAYER_NOT_ENOUGH_DUBLONS = "ELDERIO_PLAYER_NOT_ENOUGH_DUBLONS";
    }
}
