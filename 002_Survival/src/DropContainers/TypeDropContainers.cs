/*
 * Seven container kinds, declared in order from Standart to Location.
 */
namespace DropContainers
{
    public enum TypeDropContainers
    {
        Standart,
        Close,
        ArmyBox,
        Main,
        Enemy,
        LootBox,
        Location
    }
}
