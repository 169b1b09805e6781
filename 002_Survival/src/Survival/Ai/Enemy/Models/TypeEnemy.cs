namespace Survival.Ai.Enemy.Models
{
    /// <summary>
    /// The kind of enemy: a mob drops its aggression once its action ends.
    /// </summary>
    public enum TypeEnemy
    {
        Mob
    }
}
