namespace DefaultNamespace.Survival.Ai.EnemyShark
{
    /// <summary>
    /// The events of the shark's attacks the level listens to.
    /// </summary>
    public static class EventShark
    {
        public const string FIRST_ATTACK = "shark.first.attack";
        public const string SECOND_ATTACK = "shark.second.attack";
    }
}
