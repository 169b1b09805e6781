/*
 * A named integer range with maximum and minimum bounds.
 */
using Survival.Scales.Characteristics;

namespace Survival.Scales.Interfaces
{
    public interface IMinMax
    {
        string Name { get; }
        int Max { get; }
        int Min { get; }
        
    }
}
