using UnityEngine;

namespace Audio
{
    /// <summary>
    /// The game's fixed data looked up by name: the music clips, kept under Resources by their names.
    /// </summary>
    public class StaticDataService
    {
        public MusicClip GetMusicClip(string name) => new MusicClip { Name = name, Clip = Resources.Load<AudioClip>(name) };
    }

    public class MusicClip
    {
        public string Name;
        public AudioClip Clip;
    }
}
