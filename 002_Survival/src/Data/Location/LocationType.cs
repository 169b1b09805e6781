namespace Data.Location
{
    /// <summary>
    /// Kinds of location the place generator names; START is the location the game starts in.
    /// </summary>
    public enum LocationType
    {
        START
    }
}
