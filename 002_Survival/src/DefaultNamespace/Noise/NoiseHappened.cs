using DefaultNamespace.Noise.Data;
using Survival.Signals;

namespace DefaultNamespace.Noise
{
    /// <summary>
    /// A noise of this type happened.
    /// </summary>
    public class NoiseHappened : Signal<NoiseType>
    {
    }
}
