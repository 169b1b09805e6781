/*
 * Kinds of island. Their values follow declaration order, so inserting a name shifts every later
 * value, and any value saved as a number would then read as another kind.
 */
namespace Survival.Islands.Data
{
    public enum IslandTypes
    {
        Sandbank,
        Container,
        Sandbank2,
        Sandbank3,
        Sandbank4,
        Sandbank5,
        Sandbank6,
        Sandbank7,
        Sandbank8,
        Sandbank9,
        Container2,
        Container3,
        Sandbank10,
        ArmyTents,
        LightHouse,
        StockHouse,
        Hangar,
        Village,
        Bunker,
        Tutorial,
        Island,
        Ruins,
        PirateIsland
    }
}
