using Survival.GlobalMap.Data;

namespace Survival.Models
{
    /// <summary>
    /// The voyage the player set off on: the island it sails to (none before the first).
    /// </summary>
    public static class SailOut
    {
        public static ModelIsland Island { get; private set; }

        public static void Go(ModelIsland island) => Island = island;
    }
}
