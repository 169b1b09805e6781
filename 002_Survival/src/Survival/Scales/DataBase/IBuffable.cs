namespace Survival.Scales.DataBase
{
    /// <summary>
    /// An effect a thing gives that a description shows as a row (its icon and value).
    /// </summary>
    public interface IBuffable
    {
    }

    /// <summary>
    /// An effect whose row goes on a line of its own under the others.
    /// </summary>
    public interface ICanAddToBackground
    {
    }
}
