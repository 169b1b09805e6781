/*
 * Kinds of location house. Zero is Food, so an unset field reads as Food rather than None, which
 * is 5; values 6 to 8 come after None.
 */
namespace Data.Location.Data
{
    [Il2CppDummyDll.Token(Token = "0x200019D")]
    public enum LocationHouseType
    {
        [Il2CppDummyDll.Token(Token = "0x40007C4")]Food = 0,
        [Il2CppDummyDll.Token(Token = "0x40007C5")]Armor = 1,
        [Il2CppDummyDll.Token(Token = "0x40007C6")]Weapon = 2,
        [Il2CppDummyDll.Token(Token = "0x40007C7")]Resources = 3,
        [Il2CppDummyDll.Token(Token = "0x40007C8")]Simple = 4,
        [Il2CppDummyDll.Token(Token = "0x40007C9")]None = 5,
        Vegetable = 6,
        Chest = 7,
        Grave = 8
    }
}
