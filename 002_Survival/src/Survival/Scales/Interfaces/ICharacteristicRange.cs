/*
 * A named min-max range that also reports its state as text.
 */
using UnityEngine;


namespace Survival.Scales.Interfaces
{
    public interface ICharacteristicRange : IMinMax
    {
        string State();
    }
}
