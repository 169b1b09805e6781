namespace Survival.Widgets
{
    /// <summary>
    /// The colours a cell is shown in.
    /// </summary>
    public static class UiCellColor
    {
        public enum List
        {
            Regular
        }
    }
}
