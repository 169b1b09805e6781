namespace Statistics
{
    /// <summary>
    /// The statistics' keys of the player's first steps on the map.
    /// </summary>
    public static class TutorialAction
    {
        public const string GoToIslandWithEnemy = "tutorial.GoToIslandWithEnemy";
        public const string IslandsForASwim = "tutorial.IslandsForASwim";
    }
}
