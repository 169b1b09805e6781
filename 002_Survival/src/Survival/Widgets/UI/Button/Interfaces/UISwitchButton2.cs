using UnityEngine;
namespace Survival.Widgets.UI.Button.Interfaces {
	public class UISwitchButton2 : UISimpleButton {
		[SerializeField]
		private GameObject _enabled;

		[SerializeField]
		private GameObject _disabled;

		[SerializeField]
		private UnityEngine.UI.Slider _timeSlider;

		/// <summary>
		/// Virtual so subclasses can add effects; shows exactly one object.
		/// </summary>
		public virtual void Set(bool enable) {
			this._enabled.SetActive(enable);
			this._disabled.SetActive(!enable);
		}
	
		/// <summary>
		/// Moves the switch's slider to the given step (the day of the prize).
		/// </summary>
		public void SetTimeSlider(int step) {
			this._timeSlider.value = step;
		}
	
		/// <summary>
		/// The message the switch shows: the one for its state, filled by that state's consumer.
		/// </summary>
		public DefaultNamespace.Alert Message { get; private set; }

		/// <summary>
		/// Shows the state and fills the message of that state.
		/// </summary>
		public void Set(bool enable, DefaultNamespace.Alert.Consumer enabled, DefaultNamespace.Alert.Consumer disabled) {
			Set(enable);
			Message = new DefaultNamespace.Alert();
			(enable ? enabled : disabled)?.Invoke(Message);
		}

		/// <summary>
		/// Whether it takes clicks (its face follows); green, or greyed while still taking clicks.
		/// </summary>
		public bool IsEnabled { get => interactable; set => Set(interactable = value); }
		public bool GreenButton { get => !Down; set => Down = !value; }
	}
}
