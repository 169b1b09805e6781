namespace Survival.Models
{
    /// <summary>
    /// A station's tag, the kind it is built as (the bounty collector).
    /// </summary>
    public enum StationTagEnum
    {
        None,
        BountyCollectorStation
    }
}
