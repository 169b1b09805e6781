using UnityEngine;

namespace DefaultNamespace.Noise.Data
{
    /// <summary>
    /// One noise: what made it, of which type, where (on the ground) and for how many seconds.
    /// </summary>
    public class NoiseInfo
    {
        public readonly string Uid;
        public readonly NoiseType Type;
        public readonly Vector3 Position;
        public readonly float Duration;

        public NoiseInfo(string uid, NoiseType type, Vector3 position, float duration)
        {
            Uid = uid;
            Type = type;
            Position = position;
            Duration = duration;
        }
    }
}
