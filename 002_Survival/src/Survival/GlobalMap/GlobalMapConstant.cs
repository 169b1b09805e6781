namespace Survival.GlobalMap
{
    /// <summary>
    /// The global map's number in the keys its saves are kept under.
    /// </summary>
    public static class GlobalMapConstant
    {
        public const int MAP_ID_FOR_SAVE = 0;
    }
}
