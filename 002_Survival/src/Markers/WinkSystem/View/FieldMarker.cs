using UnityEngine;
using UnityEngine.UI;

namespace Markers.WinkSystem.View
{
	/// <summary>
	/// Serializable so it can be embedded and set up in the inspector of the station marker that
	/// holds it.
	/// </summary>
	[global::System.Serializable]
	public class FieldMarker
	{
		public void Set()
		{
		}

		public void ChangeBack(Sprite image)
		{
		}

		public void Active(bool on)
		{
		}

		/// <summary>
		/// Takes progress as a float; _maxFill is kept alongside the fill image.
		/// </summary>
		public void SetProgress(float progress)
		{
		}

		public void SetIcon(string icon)
		{
		}

		[SerializeField]
		private Transform _back;

		[SerializeField]
		private Image _fill;

		[SerializeField]
		private Image _icon;

		private float _maxFill;

		private Image _backImage;
	}
}
