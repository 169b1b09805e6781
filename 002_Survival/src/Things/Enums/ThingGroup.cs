/*
 * Groups things as ordinary, food, or one of three tool kinds.
 */
namespace Things.Enums
{
    public enum ThingGroup
    {
        Ordinary,
        Food,
        Spear,
        Axe,
        Pickaxe
    }
}
