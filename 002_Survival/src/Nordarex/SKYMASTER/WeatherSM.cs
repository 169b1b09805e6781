using System;

namespace Nordarex.SKYMASTER
{
    /// <summary>
    /// One weather state of the sky.
    /// </summary>
    [Serializable]
    public class WeatherSM
    {
    }
}
