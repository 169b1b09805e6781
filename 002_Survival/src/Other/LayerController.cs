namespace Other
{
    /// <summary>
    /// The names of the game's layers.
    /// </summary>
    public static class LayerController
    {
        public const string PLAYER = "Player";
        public const string RAFT = "Raft";
        public const string DEFAULT = "Default";
    }
}
