/*
 * A characteristic with a current value and interval state that applies ChangesData and reports
 * changes to callbacks taking three ints.
 */
using System;
using Survival.Scales.Characteristics;

namespace Survival.Scales.Interfaces
{
    public interface ICharacteristic: IMinMax
    {
        int Value { get; }
        Interval CurrentState { get; }
        void Change(ChangesData data);
        void Listen(Action<int, int, int> onChange);
        void Unlisten();
    }
}
