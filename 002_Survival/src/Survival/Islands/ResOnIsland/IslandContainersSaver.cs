namespace Survival.Islands.ResOnIsland
{
    /// <summary>
    /// Saves the containers of the islands.
    /// </summary>
    public class IslandContainersSaver
    {
    }
}
