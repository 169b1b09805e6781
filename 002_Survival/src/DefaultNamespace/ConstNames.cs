namespace DefaultNamespace
{
    /// <summary>
    /// Keys of the game's saved flags.
    /// </summary>
    public static class ConstNames
    {
        public const string BLOCK_POINT_BACKPACK_UNLOCK = "block.point.backpack.unlock";
    }
}
