/// <summary>
/// The inventory's capacities by backpack level (small, medium, large).
/// </summary>
public static class GameConstances
{
    public const int DEFAULT_INVENTORY_CAPACITY = 10;
    public const int INVENTORY_LVL2_CAPACITY = 20;
    public const int INVENTORY_LVL3_CAPACITY = 30;
}
