namespace Survival.Ai.Enemy.Interfaces
{
    /// <summary>
    /// The brain of an enemy as its manager drives it: pause, damage and destroy.
    /// </summary>
    public interface IEnemyController
    {
        bool Pause { set; }

        /// <summary>
        /// Applies damage; true when the enemy took it.
        /// </summary>
        bool Damage(float damage);

        void Destroy();

        void SetSpeed(float speed);
    }
}
