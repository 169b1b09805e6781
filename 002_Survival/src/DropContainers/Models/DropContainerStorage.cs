using DefaultNamespace;
using Things.Models;

namespace DropContainers.Models
{
    /// <summary>
    /// What a closed drop container waits for: a special one opens only while the thing its id names (a
    /// key) is in the player's bag; breaking it open takes ItemsReward (an axe).
    /// </summary>
    public class DropContainerStorage
    {
        public string Id;
        public bool IsSpecial;
        public Ingredient[] ItemsReward = { new Ingredient { Thing = Constant.GameConfig.Axe, Amount = 1 } };
    }
}
