namespace Survival.Views.UIPanels
{
    /// <summary>
    /// Whether a part of a panel shows.
    /// </summary>
    public enum Visibility
    {
        Hide,
        Show
    }
}
