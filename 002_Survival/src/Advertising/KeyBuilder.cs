namespace Advertising
{
    /// <summary>
    /// The analytics keys of a video's source: the section of the game it was watched in.
    /// </summary>
    public static class KeyBuilder
    {
        public enum Section
        {
            Collector
        }
    }

    /// <summary>
    /// How a video was watched in a section (cut short, or fully), as analytics name it.
    /// </summary>
    public static class Watch
    {
        public static string BySection(KeyBuilder.Section section) => $"video_{section}".ToLowerInvariant();

        public static string FullyBySection(KeyBuilder.Section section) => $"video_fully_{section}".ToLowerInvariant();
    }
}
