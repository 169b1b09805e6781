/*
 * Names each class of thing, from trash and food through wearables, weapons and loot boxes.
 */
namespace Things.Enums
{
    public enum ThingClass
    {
        /// <summary>
        /// Trash is zero, so an unset ThingClass field reads as Trash.
        /// </summary>
        Trash,
        Food,
        Consumable,
        Tools,
        Weapon,
        Build,
        Resources,
        Hat,
        Cape,
        Pants,
        Boots,
        Water,
        LongrangedWeapon,
        Backpack,
        Fuel,
        SuperBox,
        ThrowingWeapon,
        Unusual,
        LootBox,
        Body,
        Overall,
        Clothes,
        Shoes,
        Headress,
        Gloves
    }
}
