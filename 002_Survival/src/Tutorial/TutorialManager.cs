namespace Tutorial
{
    /// <summary>
    /// The tutorial's quest of opening the map for an island drop.
    /// </summary>
    public static class TutorialManager
    {
        public const string OPEN_MAP_ISLAND_DROP = "OpenMapIslandDrop";
    }
}
