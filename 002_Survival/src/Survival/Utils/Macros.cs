namespace Survival.Utils
{
    /// <summary>
    /// Path prefixes of the Unity Assets/Create menu, e.g. UI + "BackpackExtendableSettings".
    /// </summary>
    public static class Macros
    {
        public const string UI = "UI/";
    }
}
