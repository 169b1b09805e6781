namespace Survival
{
    /// <summary>
    /// What a special item does instead of going to the inventory: nothing special, repair the home,
    /// or paint the raft.
    /// </summary>
    public enum SpecialType
    {
        NONE,
        HOME,
        RAFT_SKIN
    }
}
