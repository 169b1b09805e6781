namespace DefaultNamespace.Survival.Ai.EnemyShark
{
    /// <summary>
    /// The raft shark's damageable view; Animator numbers its animations' triggers.
    /// </summary>
    public class StructureSharkInteractionView : global::Survival.Ai.Enemy.BaseDamageableView
    {
        public enum Animator
        {
            START_BITE,
            END_BITE,
            SHARK_DIE,
            RESTORE
        }
    }
}
