using Things.Models;

namespace DefaultNamespace
{
    /// <summary>
    /// Things the game's views name: the empty slot's item.
    /// </summary>
    public static class SurvivalItemType
    {
        public static readonly ThingType Empty = "Empty";
    }
}
