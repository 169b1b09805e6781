namespace Survival.Data
{
    /// <summary>
    /// What the player is paid coins for.
    /// </summary>
    public enum Coins
    {
        Minigame
    }
}
