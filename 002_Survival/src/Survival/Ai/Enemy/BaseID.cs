namespace Survival.Ai.Enemy
{
    /// <summary>
    /// The ids of what does damage.
    /// </summary>
    public static class BaseID
    {
        public const string DAMAGE_FROM_PLAYER_HANDS = "player_hands";
    }
}
