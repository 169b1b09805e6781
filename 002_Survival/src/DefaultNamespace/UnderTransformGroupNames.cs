namespace DefaultNamespace
{
    /// <summary>
    /// The scene's groups that instantiated views are put under.
    /// </summary>
    public static class UnderTransformGroupNames
    {
        public const string GUI_VIEW = "GUI_VIEW";
    }
}
