namespace CharacterMovementControllers
{
    /// <summary>
    /// The quest of dropping on an island the first time.
    /// </summary>
    public static class FirstTimeMovementController
    {
        public const string ISLAND_DROP_QUEST_NAME = "IslandDrop";
    }
}
