namespace Other.UISupport
{
    /// <summary>
    /// Folders under Resources that the UI support loads from.
    /// </summary>
    public static class ResourcesPath
    {
        public const string Atlas = "Atlases";
    }
}
