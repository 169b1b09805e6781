namespace DefaultNamespace
{
    /// <summary>
    /// Names of skill effects that a skill level gives.
    /// </summary>
    public static class ConstEffectType
    {
        public const string Health = "Health";
    }
}
