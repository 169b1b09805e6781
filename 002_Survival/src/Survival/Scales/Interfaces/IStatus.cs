using UnityEngine;

namespace Survival.Scales.Interfaces
{
    public interface IStatus
    {
        int Maximum { get; set; }
        int Regenerate { get; set; }
        int Start { get; }
        int CurrentAlertStep { get; set; }
        /// <summary>
        /// Value has no setter here, so callers change it only through SetValue.
        /// </summary>
        int Value { get; }
        float Timer { get; set; }
        float TimerAdv { get; set; }
        float Period { get; }
        void SetValue(int value);
        float Normalized();
        float CurrentAlertNormilized();
        Color CurrentColor();
        string Uid { get; }

        /// <summary>
        /// Brings the value up to the maximum.
        /// </summary>
        void DecreaseToMax() => SetValue(Maximum);
    }
}
