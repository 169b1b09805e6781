namespace Survival.Islands.ResOnIsland
{
    /// <summary>
    /// Keeps when the resources of islands were destroyed.
    /// </summary>
    public class DestroyTimeStorage
    {
    }
}
