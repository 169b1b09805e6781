namespace Survival.Windows
{
    /// <summary>
    /// The crafting window's install tab, opened on a station's recipe.
    /// </summary>
    public static class TabInstall
    {
        public const string TabName = "Install";
    }
}
