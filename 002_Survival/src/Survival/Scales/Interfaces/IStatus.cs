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

        int Decreasing { get; }
        float RegeneratePeriod { get; }

        /// <summary>
        /// The damage the status deals at that time (at 0, once every its DelayDamage seconds).
        /// </summary>
        int DamageAt(float time);

        /// <summary>
        /// Brings the value up to the maximum.
        /// </summary>
        void DecreaseToMax() => SetValue(Maximum);
    }
}
