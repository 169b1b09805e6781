namespace Containers
{
    /// <summary>
    /// The containers shown are drawn again.
    /// </summary>
    public class RedrawSignal
    {
    }
}
