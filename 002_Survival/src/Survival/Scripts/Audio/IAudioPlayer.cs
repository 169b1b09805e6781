namespace Survival.Scripts.Audio
{
    /// <summary>
    /// The sound player on the main camera; the main screen turns its sound off.
    /// </summary>
    public interface IAudioPlayer
    {
        void SetSound(bool on);
    }
}
