namespace Survival.Ai.EnemyShark
{
    /// <summary>
    /// Whether a shark only swims around or hunts the player.
    /// </summary>
    public enum SharkTypes
    {
        Calm,
        Dangerous
    }
}
