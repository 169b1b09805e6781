using DefaultNamespace;
using UnityEngine;

namespace Survival.Drawers
{
    /// <summary>
    /// The game's services the drawers reach: its sounds.
    /// </summary>
    public class Game
    {
        private static readonly Game _game = new Game();

        public static Game Get() => _game;

        public Sounds Sounds { get; } = new Sounds();
    }

    public class Sounds
    {
        /// <summary>Plays the sound at that object's place.</summary>
        public PlayingSound Play(string sound, GameObject at)
        {
            var source = Sound.Play(sound);
            source.transform.position = at.transform.position;
            return new PlayingSound { AudioSource = source };
        }
    }

    public class PlayingSound
    {
        public AudioSource AudioSource;
        public float Spread { get => AudioSource.spread; set => AudioSource.spread = value; }
    }
}
