namespace Survival.Ai.Enemy.Models
{
    /// <summary>
    /// How far along a skeleton enemy is: killing an advanced one follows earlier kills.
    /// </summary>
    public enum SkeletonType
    {
        Simple,
        Advanced
    }
}
