namespace Survival.Gui
{
    /// <summary>
    /// The screens of the game: the map, and the camp (the game world).
    /// </summary>
    public enum ScreenUid
    {
        Map,
        Camp
    }
}
