namespace Survival.Windows
{
    /// <summary>
    /// None is 0. Adding members at the end keeps the values of existing ones stable.
    /// </summary>
    public enum ScreenState
    {
        None,
        Backpack,
        Crafting,
        Pause,
        Swimming,
        Station,
        Opening,
        Map,
        Drag,
        Start,
        /// <summary>
        /// No flag: every state has it (HasFlag(Any) is always true).
        /// </summary>
        Any = None,
        /// <summary>
        /// The main menu while the game opens.
        /// </summary>
        MainMenuOnStart = Start + 1,
        /// <summary>
        /// The HUD while the player plays (health and statuses shown): the world with no window over it.
        /// </summary>
        Health = None,
        /// <summary>
        /// The game world with no window over it, as the HUD shows it.
        /// </summary>
        Game = Health,
        Island = Health,
        /// <summary>
        /// The home screen: the world with its bottom bar, no window over it.
        /// </summary>
        Home = None,
        /// <summary>
        /// The game world again, as a window over it closes.
        /// </summary>
        Opened = Health,
        /// <summary>
        /// The crafting window of the studied crafts.
        /// </summary>
        StudiedCrafting = Crafting
    }
}
