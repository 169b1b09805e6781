using Observer;
using Observer.Interfaces;
using Observer.Models;
using Other.ScriptableObject;
using Other.Enums;
using Spreadsheets.Stepables;
using Survival.Scales.Interfaces;
using UnityEngine;
using Zenject;

namespace Other
{
    [RequireComponent(typeof(Light))]
    public class Sun : MonoBehaviour
    {
        private const string TIME = "Time";

        [Inject] private ObserverManager _observerManager;
        [Inject] private WorldTime _worldTime;
        [Inject] private ICharacteristicManager _characteristicsManager;

        [Header("Time of Day")]
        [SerializeField] private Light _light;
        [SerializeField] private Light _light2;
        [SerializeField] private AnimationCurve _sunLight;
        [SerializeField] private AnimationCurve _atmosphereThickness;

        [SerializeField] private Gradient _gradientSun;
        [SerializeField] private Gradient _gradientFog;
        [SerializeField] private Gradient _gradientAmbient;

        [SerializeField] private int _sunriseHour;
        [SerializeField] private int _sunriseMinutes;

        [SerializeField] private AnimationCurve _cloudsDensity = AnimationCurve.Constant(0, 1, 0);

        [SerializeField] private GradientForMaterial[] _gradients;

        private float _timeStartRain;
        private float _timeEndRain;

        private int _defineRainyDay;
        private int _currentDay;

        private WorldTime.Clouds _clouds;

        private Observable<DayState> _observableDay;
        private Observable<int> _observableHourDay;
        private Observable<int> _observableMinutesDay;

        private DayState _day
        {
            get => _observableDay.Value;
            set => _observableDay.Value = value;
        }

        private int _hourDay
        {
            get => _observableHourDay.Value;
            set => _observableHourDay.Value = value;
        }

        private int _minutesDay
        {
            get => _observableMinutesDay.Value;
            set => _observableMinutesDay.Value = value;
        }

        private float _x;
        private Vector3 _vector3;
        private float _state;
        private float _state24;
        private float _oldState;
        private float _sunrise;

        private IObserverLite<float> _currentTime;

        public float State => _state;

        private void Awake()
        {
            _observableDay = _observerManager.GetObservable<DayState>();
            _observableHourDay = _observerManager.GetObservable<int>(WorldTime.DayHour);
            _observableMinutesDay = _observerManager.GetObservable<int>(WorldTime.DayMinutes);
            _currentTime = _observerManager.GetObserver<float>(TimeObserver.TimeInWorld);
        }

        private void Start()
        {
            _oldState = _state;
            _sunrise = _sunriseHour + _sunriseMinutes / 60f;
            HardSetTime();
            SetGradients(_state);
        }

        private void LateUpdate()
        {
            _currentTime.Value += (float) StepManager.DeltaTime * _worldTime.TimeSpeed;
            _light2.enabled = false;
            DisableIfBadVideo();

            _state = CalculateState();
            _state24 = _state * 24;
            SetGradients(_state);
        }

        private void SetGradients(float state)
        {
            _light.intensity = _sunLight.Evaluate(state);
            RenderSettings.ambientIntensity = _light.intensity;
            RenderSettings.ambientLight = _gradientAmbient.Evaluate(state);
            _light.color = _gradientSun.Evaluate(state);
            RenderSettings.fogColor = _gradientFog.Evaluate(state);
            RenderSettings.skybox.SetFloat("_AtmosphereThickness",
                _atmosphereThickness.Evaluate(state));

            _characteristicsManager.RecoveryMultiply = _characteristicsManager.NightTimeRecoveryMultiply * (1
                - state);

            foreach (var grad in _gradients)
                grad.value = grad.Gradient.Evaluate(state);
        }

        private void HardSetTime()
        {
            float totalMinutesInThisDay = GetTotalMinutesInThisDay(_currentTime.Value);
            float wakeUpMinutes = totalMinutesInThisDay - _sunrise * 60;

            if (wakeUpMinutes > 0)
            {
                _currentDay = 1;
                _hourDay = _sunriseHour;
                _minutesDay = _sunriseMinutes;
                _day = DayState.Day;
            }
            else
            {
                _currentDay = 0;
                wakeUpMinutes = 60 * 24 - _sunrise * 60 - totalMinutesInThisDay;
                _hourDay = (int) (24 - _sunrise - wakeUpMinutes / 60f);
                _minutesDay = (int) (Mathf.Floor(wakeUpMinutes / 60) + 1) * 60 - (int) wakeUpMinutes;
                _day = DayState.Night;
            }

            DefineRainTime();
            _state = CalculateState();
            _state24 = _state * 24;
            SetGradients(_state);
            var deltaTime = (float) StepManager.GetLastDeltaTime();
            _clouds.Density = _cloudsDensity.Evaluate(_state - deltaTime / 50);
            _clouds.Light = _gradientSun.Evaluate(_state);
            DefineRainTime();
            _currentTime.SetValue(_currentTime.Value, true);
        }

        private void DefineRainTime()
        {
            _timeEndRain = _cloudsDensity.GetTimeOfEndIncrease() * 24f;
            _x = (float) StepManager.DeltaTime * _worldTime.TimeSpeed;
            _vector3 = ((_cloudsDensity.keys[_cloudsDensity.keys.Length - 1].time - _timeEndRain) * 24 + _sunrise) /
                _x * Vector3.down + Vector3.zero;
            _timeStartRain = _timeEndRain + _vector3.y + 2f;
            Debug.Log("We should rain from " + _timeStartRain.AsTime() + " until " + _timeEndRain.AsTime());
        }

        private float CalculateState()
        {
            float totalMinutesInThisDay = GetTotalMinutesInThisDay(_currentTime.Value);
            float sunriseMinutes = (_sunriseHour + _sunriseMinutes / 60f) * 60;

            float state;

            if (_currentDay == 0)
            {
                if (totalMinutesInThisDay >= sunriseMinutes)
                {
                    _currentDay = 1;
                    _day = DayState.Day;
                    Survival.EventBus.Instance.Invoke(Survival.EventStream.DayState, _day);
                }

                state = _sunLight.GetTimeOfEndIncrease() + sunriseMinutes / 60f / 24 +
                    (totalMinutesInThisDay - sunriseMinutes) / 60f / 24;
            }
            else
            {
                if (totalMinutesInThisDay < sunriseMinutes)
                {
                    _currentDay = 0;
                    _day = DayState.Night;
                    _defineRainyDay = !(_day != DayState.Night || _hourDay < 20) ? 1 : 0;
                    Survival.EventBus.Instance.Invoke(Survival.EventStream.DayState, _day);
                    DefineRainTime();
                    _clouds = new WorldTime.Clouds
                    {   Density = 0f,
                        Light =  new Color(0.9f, 0.9f, 0.9f)};
                    _observerManager.GetObservable<WorldTime.Clouds>(WorldTime.DayClouds).Value = _clouds;
                }

                state = (totalMinutesInThisDay + sunriseMinutes) / 60f / 24;
            }

            return state;
        }

        private float GetTotalMinutesInThisDay(float now) => now % 1 * 24 * 60;

        public void Show(bool show) => gameObject.SetActive(show);

        public void ShowClouds(bool show)
        {
            _cloudsDensity.Evaluate(0);
        }

        private void DisableIfBadVideo()
        {
#if UNITY_IOS || UNITY_ANDROID
            _light2.enabled = false;
#endif
        }

        private float _angle;

        /// <summary>
        /// Turns the sun on by x degrees along its daily arc, under the heading y and tilt z.
        /// </summary>
        public void Rotate(float x, float y, float z) => transform.rotation = Quaternion.Euler(_angle += x, y, z);
    }
}
