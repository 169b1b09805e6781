namespace Survival
{
    /// <summary>
    /// Something that shoots (a weapon in hand).
    /// </summary>
    public interface IShooter
    {
    }
}
