/*
 * Marker icon kinds: axe, pickaxe or empty hand.
 */
namespace Gardenbed.Components
{
    public enum MarkerIconNameType
    {
        Axe,
        PickAxe,
        EmptyHand,
    }
}
