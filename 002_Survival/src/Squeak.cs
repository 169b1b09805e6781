/// <summary>
/// Chances for the game's sounds.
/// </summary>
public static class Squeak
{
    /// <summary>
    /// True with the given chance (0.2 is one time in five).
    /// </summary>
    public static bool Random(float chance) => UnityEngine.Random.value < chance;
}
