using UnityEngine;

/// <summary>
/// Plays the interface's one-shot sounds, each a clip under Resources named in AudioList.
/// </summary>
public static class AudioService
{
    private static AudioSource _source;

    public static void PlayOneShot(string clip)
    {
        if (_source == null)
        {
            var holder = new GameObject(nameof(AudioService));
            Object.DontDestroyOnLoad(holder);
            _source = holder.AddComponent<AudioSource>();
        }
        var sound = Resources.Load<AudioClip>(clip);
        if (sound != null)
            _source.PlayOneShot(sound);
    }
}

/// <summary>
/// The interface sounds' clips under Resources.
/// </summary>
public static class AudioList
{
    public const string MAP_BUTTON_CLICK = "Sounds/MapButtonClick";
}
