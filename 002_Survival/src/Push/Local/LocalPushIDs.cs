namespace Push.Local
{
    /// <summary>
    /// The values run 201 to 206 in order.
    /// </summary>
    public enum LocalPushIDs
    {
        First = 201,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth
    }
}
