/// <summary>
/// The game's effect sounds.
/// </summary>
public enum GameSounds
{
    ShortHit
}
