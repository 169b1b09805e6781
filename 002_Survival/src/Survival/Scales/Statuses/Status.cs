/*
 * Holds one runtime status value built from a Settings object, starting at Start and exposing the
 * settings' limits and timing. It derives the fraction of Maximum, a gradient colour and progress
 * between alert thresholds, and deals damage while the value sits at zero. The Maximum and
 * Regenerate setters write into the Settings instance, so every status sharing that object sees
 * the change.
 */
using System;
using Survival.Scales.Interfaces;
using UnityEngine;
using Zenject;

namespace Survival.Scales.Statuses
{
    [Serializable]
    public class Status : IStatus
    {
        private readonly Settings _data;
        [Inject] private readonly ICharacteristicManager _characteristicsManager;

        public string Uid => _data.Uid;
        public int Value { get; private set; }

        public float TimerAdv { get; set; }
        public float Timer { get; set; }
        public float Period => _data.Delay;

        public int Start => _data.Start;

        public int Maximum
        {
            get => _data.Maximum;
            set => _data.Maximum = value;
        }

        public int Regenerate
        {
            get => _data.RegenerateValue;
            set => _data.RegenerateValue = value;
        }

        public int CurrentAlertStep { get; set; }
        /// <summary>
        /// Earliest time at which DamageAt may next return damage.
        /// </summary>
        private float _nextTimeDamage;

        /// <summary>
        /// How much the value falls each Period.
        /// </summary>
        public int Decreasing => _data.Decreasing;

        /// <summary>
        /// How often the value regains Regenerate.
        /// </summary>
        public float RegeneratePeriod => _data.RegeneratePeriod;

        /// <summary>
        /// The status's Damage while its value is at 0, at most once every DelayDamage seconds; 0
        /// otherwise.
        /// </summary>
        public int DamageAt(float time)
        {
            // While the value is positive the deadline keeps moving forward: with DelayDamage 2
            // and a last positive call at 10, calls before 12 return 0, the call at 12 returns
            // Damage, and the next is allowed at 14.
            if (Value > 0)
                _nextTimeDamage = time + _data.DelayDamage;
            if (Value > 0 || time < _nextTimeDamage)
                return 0;
            _nextTimeDamage = time + _data.DelayDamage;
            return _data.Damage;
        }

        public Status(Settings data)
        {
            _data = data;
            Value = data.Start;
        }

        public void SetValue(int value)
        {
            Value = value;
        }

        public float Normalized()
        {
            // Float division; a Maximum of 0 gives infinity or NaN.
            var value = (float) Value / Maximum;
            return value;
        }

        public Color CurrentColor()
        {
            var gradient = _data.Gradient;
            var color = gradient.Evaluate(Normalized());
            return color;
        }

        /// <summary>
        /// Progress from the previous alert threshold to the current one: with Alerts [20, 50],
        /// step 1 and Value 35 this is (35 - 20) / 30 = 0.5; step 0 measures from 0, and
        /// CurrentAlertStep must index Alerts.
        /// </summary>
        public float CurrentAlertNormilized()
        {
            var alerts = _data.Alerts;
            var current = alerts[CurrentAlertStep];
            var prewiew = CurrentAlertStep == 0 ? 0 : alerts[CurrentAlertStep - 1];

            var step = Value - prewiew;
            var range = current - prewiew;
            var value = step / (float) range;

            return value;
        }

        /// <summary>
        /// Serialized configuration shared by reference with every status built from it.
        /// </summary>
        [Serializable]
        public class Settings
        {
            public string Uid;
            public bool Limit;

            public int Maximum;
            public int Start;
            public int Decreasing;
            public float Delay;
            public float PeriodAdv;

            public int Damage;
            public float DelayDamage;

            public int RegenerateValue;
            public float RegeneratePeriod;

            public Gradient Gradient;
            public int[] Alerts;
        }
    }
}
