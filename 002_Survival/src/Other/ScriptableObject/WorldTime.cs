using UnityEngine;

namespace Other.ScriptableObject
{
    /// <summary>
    /// Shared world clock settings; TimeSpeed is written at runtime and hidden from the inspector.
    /// </summary>
    [CreateAssetMenu(fileName = "WorldTimeSettings", menuName = "WorldTimeSettings" )]
    public class WorldTime : UnityEngine.ScriptableObject
    {
        [SerializeField] private float _startHour;
        [SerializeField] private int _secondsInDay;
        [SerializeField] private float _dayTimeSpeed;
        public float NightTimeSpeed;
        
        
        
        /// <summary>
        /// Multiplier applied to step delta when advancing the world clock.
        /// </summary>
        [HideInInspector] public float TimeSpeed;

        public float DayTimeSpeed => _dayTimeSpeed;
        public float StartHour => _startHour;
        public int SecondsInDay => _secondsInDay;
    
        /// <summary>
        /// The names under which the sun shares the hour and minutes of the day and the day's clouds.
        /// </summary>
        public const string DayHour = "DayHour", DayMinutes = "DayMinutes", DayClouds = "DayClouds";

        /// <summary>
        /// The sky's clouds: how dense they are and the light on them.
        /// </summary>
        public struct Clouds
        {
            public float Density;
            public Color Light;
        }
    }
}
