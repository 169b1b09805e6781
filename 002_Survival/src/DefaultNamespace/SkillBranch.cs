/*
 * The three branches a SkillValue can belong to.
 */
namespace DefaultNamespace
{
    public enum SkillBranch
    {
        Survival,
        Builder,
        Attack
    }
}
