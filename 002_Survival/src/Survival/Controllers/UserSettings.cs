namespace Survival.Controllers
{
    /// <summary>
    /// The player's sound settings: the volume of sounds, and of everything (both 0..1).
    /// </summary>
    public static class UserSettings
    {
        public static class SoundsSettings
        {
            public static float Sound = 1f;
            public static float All = 1f;

            public static float GetSoundValue() => Sound;

            public static float GetAllSoundsValue() => All;
        }
    }
}
