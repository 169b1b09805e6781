namespace Survival.Ai.Enemy
{
    /// <summary>
    /// The kinds of enemy a prefab is kept for (the prefab's name).
    /// </summary>
    public enum EnemyType
    {
        Raider
    }
}
