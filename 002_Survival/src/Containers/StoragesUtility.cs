namespace Containers
{
    /// <summary>
    /// The belt's cells as the HUD's buttons press them: (the slot's button, the cell's index).
    /// </summary>
    public static class StoragesUtility
    {
        public static readonly (int, int)[] Cells = { (0, 0), (1, 1), (2, 2), (3, 3) };
    }
}
