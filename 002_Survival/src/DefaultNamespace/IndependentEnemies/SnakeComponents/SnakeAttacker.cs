namespace DefaultNamespace.IndependentEnemies.SnakeComponents
{
    /// <summary>
    /// A snake's attack.
    /// </summary>
    public class SnakeAttacker : IndependentEnemyAttack
    {
    }
}
