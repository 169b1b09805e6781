namespace Push.Local
{
    /// <summary>
    /// The values run 201 to 207 in order.
    /// </summary>
    public enum LocalPushIDs
    {
        First = 201,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth,
        Lightning_NotCollect
    }
}
