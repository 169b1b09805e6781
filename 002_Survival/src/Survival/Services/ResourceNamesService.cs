namespace Survival.Services
{
    /// <summary>
    /// Resource names a station's marker shows apart: an empty field, and a frozen plant (which
    /// shows the resource inside it).
    /// </summary>
    public static class ResourceNamesService
    {
        public const string COMMON_FIELD = "common_field";
        public const string FROZEN_PLANT = "frozen_plant";
    }
}
