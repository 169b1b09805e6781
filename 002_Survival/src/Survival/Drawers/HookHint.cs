namespace Survival.Drawers
{
    /// <summary>
    /// The name the hook's catch has when it caught no tool of the arms.
    /// </summary>
    public static class HookHint
    {
        public const string None = "None";
    }

    public enum Column
    {
        First
    }
}
