namespace Survival.Controllers
{
    /// <summary>
    /// What a selection started at a station does with the things chosen: puts them into the station, or
    /// takes its things out.
    /// </summary>
    public enum StationProcessors
    {
        Put,
        Take
    }
}
