namespace Survival.Controllers
{
    /// <summary>
    /// What a quest condition asks to do with its item (equip it, craft it, build it...); a condition
    /// that names none is a tool's, which the quests panel shows no slot for.
    /// </summary>
    public enum ItemOperations
    {
        Tool,
        Equipment,
        Craft,
        Build,
        Backpack,
        Bullet,
        Tail,
        OwtherAttack,
        PetMarkFeature,
        PetFeature
    }
}
