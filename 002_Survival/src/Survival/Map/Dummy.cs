namespace Survival.Map
{
    /// <summary>
    /// The player's figure on the map: it walks the map, or stands at the location zoomed in on, and
    /// starts the game's level.
    /// </summary>
    public class Dummy
    {
        private readonly Other.Loading _loading;

        public bool InLocation { get; private set; }

        public void PlayerChangeMode(bool inLocation) => InLocation = inLocation;

        public void LoadGameLevel() => _loading.LoadScene("GameScene");
    }
}
