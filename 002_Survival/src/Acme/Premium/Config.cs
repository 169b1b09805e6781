namespace Acme.Premium
{
    /// <summary>
    /// Whether the player bought the premium in this run.
    /// </summary>
    public static class Config
    {
        public static bool IsPremium { get; set; }
    }
}
