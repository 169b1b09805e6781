namespace Survival.Ai.EnemyBirds
{
    /// <summary>
    /// The manager of an eagle; only looked up by its type.
    /// </summary>
    public class BirdEagleManager
    {
    }
}
