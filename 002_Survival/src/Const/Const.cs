namespace Const
{
    /// <summary>
    /// The icons of the rows the craft and character panels list, and the fist's weapon uid.
    /// </summary>
    public static class Const
    {
        public const string DAMAGE = "damage";
        public const string DURABILITY = "durability";
        public const string ARMOR = "armor";
        public const string FIST = "fist";
    }
}
