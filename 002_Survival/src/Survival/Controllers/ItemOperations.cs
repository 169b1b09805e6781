namespace Survival.Controllers
{
    /// <summary>
    /// What a quest condition asks to do with its item (equip it, craft it, build it...).
    /// </summary>
    public enum ItemOperations
    {
        Equipment,
        Craft,
        Build,
        Tool,
        Backpack,
        Bullet,
        Tail,
        OwtherAttack,
        PetMarkFeature,
        PetFeature
    }
}
