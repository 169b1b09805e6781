namespace DefaultNamespace.Preview
{
    /// <summary>
    /// The grid a preview snaps to: whole 15-unit cells, quarters of a 30-unit piece (7.5) or
    /// halves of a quarter (3.75).
    /// </summary>
    public enum GridType
    {
        Full,
        Quarter,
        Half
    }
}
