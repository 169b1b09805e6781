namespace Save.Models
{
    /// <summary>
    /// Marks of how the player's progress was last changed, for telling cheats from play.
    /// </summary>
    public static class Cheaters
    {
        /// <summary>
        /// Where the last level up came from.
        /// </summary>
        public static string DirectionLevel;
    }
}
