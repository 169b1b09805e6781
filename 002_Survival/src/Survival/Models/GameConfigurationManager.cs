using Save.Models;

namespace Survival.Models
{
    /// <summary>
    /// The running game's player data, for data assets that aren't injected; null until a game is
    /// loaded.
    /// </summary>
    public static class GameConfigurationManager
    {
        public static PlayerJson RaftPlayerData;
    }
}
