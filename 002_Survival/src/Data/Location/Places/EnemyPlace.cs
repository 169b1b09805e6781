namespace Data.Location.Places
{
    /// <summary>
    /// A place on a generated location where an independent enemy appears.
    /// </summary>
    public class EnemyPlace
    {
    }
}
