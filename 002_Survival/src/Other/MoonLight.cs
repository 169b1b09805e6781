using UnityEngine;

namespace Other
{
	public class MoonLight : NightLight
	{
		/// <summary>
		/// Range limits only the inspector slider; values set from code are not clamped.
		/// </summary>
		[SerializeField]
		[Range(1f, 80000f)]
		private float _maxLight = 5000f;

		private float _lightIntensity;

		private UnityEngine.Light _light;

		private Other.Enums.DayState _stateUp;

		private void Awake()
		{
			_light = GetComponent<UnityEngine.Light>();
			_lightIntensity = _light.intensity;
		}

		protected override void IsDayOnUpdate(Other.Enums.DayState state)
		{
			_stateUp = state;
		}

		/// <summary>
		/// The moon rises to its full light at night and fades by day, over a second.
		/// </summary>
		private void Update()
		{
			var target = _stateUp == Other.Enums.DayState.Night ? _maxLight : 0f;
			_lightIntensity = Mathf.MoveTowards(_lightIntensity, target, _maxLight * Time.deltaTime);
			_light.intensity = _lightIntensity;
		}
	}
}
