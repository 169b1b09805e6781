namespace DropContainers
{
    /// <summary>
    /// The drop containers of a special kind: a box (an army box, a loot box).
    /// </summary>
    public static class SpecialContainers
    {
        public static bool IsBox(TypeDropContainers type) => type == TypeDropContainers.ArmyBox || type == TypeDropContainers.LootBox;
    }
}
