namespace Survival.Ai.EnemyShark
{
    /// <summary>
    /// The shark's idle parameters and its animator's triggers.
    /// </summary>
    public static class SharkConstants
    {
        public const string DEEP_FULL = "deep_full";
        public const string DEEP_NO = "deep_no";
        public const string SELL_NEW_PLAYER = "new_player";
        public const string MOVE_TO_ATTACK = "MoveToAttack";
        public const string RESET = "Reset";
        public const string ATTACK = "Attack";
    }
}
