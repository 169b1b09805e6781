namespace EnemyNotificationSystem.Enum
{
    /// <summary>
    /// Where the enemy the panel shows stands from the player.
    /// </summary>
    public enum FacingState
    {
        behind
    }

    /// <summary>
    /// What the player does that an enemy may tell of (or be immune to).
    /// </summary>
    public enum EnemyNotificationSystemUserStates
    {
        LookAt
    }
}
