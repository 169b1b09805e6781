namespace Nordarex.SKYMASTER
{
    /// <summary>
    /// Perlin noise for the lightning's jitter.
    /// </summary>
    public class PerlinSKYMASTER
    {
    }
}
