namespace LoadLevelManager
{
    /// <summary>
    /// The mode a game session is started in.
    /// </summary>
    public enum GameMode
    {
        None
    }

    /// <summary>
    /// Where a game session is started from.
    /// </summary>
    public enum GameSubMode
    {
        None,
        MapAdventure
    }
}
