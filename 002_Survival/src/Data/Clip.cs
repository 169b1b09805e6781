using System.Collections.Generic;
using UnityEngine;

namespace Data
{
    /// <summary>
    /// A sound of the game: its clips (one is picked at random), volume, pitch and how far it is heard
    /// in space.
    /// </summary>
    public class Clip
    {
        public List<AudioClip> Clips = new List<AudioClip>();
        public float Volume = 1f;
        public float Pitch = 1f;
        public float SpatialBlend;
    }
}
