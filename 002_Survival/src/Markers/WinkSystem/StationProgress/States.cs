namespace Markers.WinkSystem.StationProgress
{
    /// <summary>
    /// The state of a station cell a marker shows: a removed cell is not shown.
    /// </summary>
    public enum States
    {
        Empty,
        InProcess,
        Done,
        Removed
    }
}
