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
		}

		protected override void IsDayOnUpdate(Other.Enums.DayState state)
		{
		}

		private void Update()
		{
		}
	}
}
