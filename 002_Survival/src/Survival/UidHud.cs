namespace Survival
{
    /// <summary>
    /// The uids of the HUD's panels.
    /// </summary>
    public static class UidHud
    {
        public const string StaticENSManager = "StaticENSManager";
    }
}
