namespace Survival.Models
{
    /// <summary>
    /// A type of station by its kind.
    /// </summary>
    public enum StationType
    {
        Container,
        Manufacture,
        StatusStorage,
        Christmas,
        Bonfire
    }
}
