namespace Survival.Models
{
    /// <summary>
    /// The game's fixed places: the player's home and the world's gift.
    /// </summary>
    public static class Settings
    {
        public static readonly Place Home = new Place { Name = "home" };

        public const string WorldGiftEntity = "world_gift";

        public class Place
        {
            public string Name;
        }
    }
}
