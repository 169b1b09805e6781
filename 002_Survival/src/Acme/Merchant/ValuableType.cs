/*
 * Kinds of reward value: an item, a backpack, dublons or experience.
 */
namespace Acme.Merchant
{
    public enum ValuableType
    {
        Item,
        Backpack,
        Dublons,
        Experience
    }
}
