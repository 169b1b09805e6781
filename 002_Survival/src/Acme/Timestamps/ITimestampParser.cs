namespace Acme.Timestamps
{
    /// <summary>
    /// Reads a moment from the time text a server sends.
    /// </summary>
    public interface ITimestampParser
    {
    }
}
