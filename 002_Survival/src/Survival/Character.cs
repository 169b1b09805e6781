using Containers.Controllers;

namespace Survival
{
    /// <summary>
    /// The player's character: the bag it carries (the player's things), set as the inventory makes it.
    /// </summary>
    public class Character
    {
        public static Character Instance { get; set; }

        public StackContainer Bag;
    }
}
