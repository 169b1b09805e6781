namespace DefaultNamespace
{
    /// <summary>
    /// The scene holding the raft's model the flying raft is cloned from.
    /// </summary>
    public static class Historical
    {
        public const string Name = "Historical";
    }
}
