namespace Survival.Islands
{
    /// <summary>
    /// Where islands are placed: an archipelago holds this many islands after its first.
    /// </summary>
    public static class IslandPlaceFinderService
    {
        public const int COUNT_ISLAND = 33;
    }
}
