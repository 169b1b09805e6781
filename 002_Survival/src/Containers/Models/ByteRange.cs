namespace Containers.Models
{
    /// <summary>
    /// A range of small numbers (cell ids, rows) from Min to Max.
    /// </summary>
    public struct ByteRange
    {
        public readonly byte Min;
        public readonly byte Max;

        public ByteRange(byte min, byte max)
        {
            Min = min;
            Max = max;
        }
    }

    /// <summary>
    /// How a storage's things are turned into what its cells show (as they are).
    /// </summary>
    public class Transformer
    {
    }

    /// <summary>
    /// Whether a cell takes part in its container.
    /// </summary>
    public enum CellState
    {
        Inactive,
        Active,
        Empty
    }
}
