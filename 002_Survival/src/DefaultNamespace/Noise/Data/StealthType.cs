namespace DefaultNamespace.Noise.Data
{
    /// <summary>
    /// Whether the player hides (Stealth) or not, as the anxiety drop reports it.
    /// </summary>
    public enum StealthType : byte
    {
        Normal,
        Stealth,
    }

    public static class StealthTypeExtensions
    {
        public static byte ToByte(this StealthType type) => (byte)type;
    }
}
