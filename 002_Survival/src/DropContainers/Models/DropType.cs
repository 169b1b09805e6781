/*
 * The three drop tiers a DropByType entry's Type field takes.
 */
namespace DropContainers.Models
{
    public enum DropType
    {
        Common,
        Rare,
        Unique
    }
}
