/*
 * Serializable pair that links a noise source type to its Up amount.
 */
using System;

namespace DefaultNamespace.Noise.Data
{
    [Serializable]
    public class NoiseUpValue
    {
        public NoiseType Type;
        public float Up;
    }
}
