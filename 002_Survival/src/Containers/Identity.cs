namespace Containers
{
    /// <summary>
    /// The ids the player's storages are bound under.
    /// </summary>
    public static class Identity
    {
        public const string Equipment = "Equipment_Container";
    }
}
