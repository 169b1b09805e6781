using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace.Noise.Data
{
    /// <summary>
    /// Tuning for how noise builds up and fades, and for the anxiety meter.
    /// </summary>
    [CreateAssetMenu(menuName = "Settings/GamePlay/Noise", fileName = "NoiseSettings")]
    public class NoiseSettings : ScriptableObject
    {
        public float SpeedLineUpdate;
	
        [Header("Noise")]
        [KeyValue("Type", "Up")]
        public List<NoiseUpValue> NoiseUp;
        public float MaxNoise;
        /// <summary>
        /// How long things must stay calm before noise starts to fall.
        /// </summary>
        public float TimeCalmTillNoiseDown;
        /// <summary>
        /// Rate applied once the calm delay has passed.
        /// </summary>
        public float DecreaseNoisePerSecond;

        [Header("Anxiety")]
        public float MaxAnxiety;
        public float AnxietyIncreasePerSecond;
        public float AnxietyDecreasePerSecond;
        /// <summary>
        /// How far noise or anxiety must move before the indicator shows a new mark.
        /// </summary>
        public float Step;
        /// <summary>
        /// How long anxiety must not rise before it starts to fall.
        /// </summary>
        public float TimeAnxietyNoDown;
        /// <summary>
        /// The noise indicator's prefab (a NoiseIndicatorView).
        /// </summary>
        public GameObject Indicator;
    }
}
