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
		/// <summary>
		/// Takes the back's image and the fill the full bar has.
		/// </summary>
		public void Set()
		{
			_backImage = _back.GetComponent<Image>();
			_maxFill = _fill.fillAmount;
		}

		public void ChangeBack(Sprite image)
		{
			_backImage.sprite = image;
		}

		public void Active(bool on)
		{
			_back.gameObject.SetActive(on);
		}

		/// <summary>
		/// Takes progress as a float; _maxFill is kept alongside the fill image.
		/// </summary>
		public void SetProgress(float progress)
		{
			_fill.fillAmount = progress * _maxFill;
		}

		public void SetIcon(string icon)
		{
			_icon.sprite = Acme.Extensions.ObjectExtensions.LoadSprite(icon);
		}

		[SerializeField]
		private Transform _back;

		[SerializeField]
		private Image _fill;

		[SerializeField]
		private Image _icon;

		private float _maxFill;

		private Image _backImage;

		/// <summary>
		/// Shows the cell: its icon and how far it is done.
		/// </summary>
		public void SetData(Markers.WinkSystem.StationProgress.CellProgress cell, Markers.WinkSystem.StationProgress.States state)
		{
			Active(true);
			if (cell != null && !cell.IsEmpty)
				SetIcon(cell.Icon);
			SetProgress(state == Markers.WinkSystem.StationProgress.States.Done ? 1f : cell?.Progress ?? 0f);
		}

		public void Off() => Active(false);

		/// <summary>
		/// The field's object: its back.
		/// </summary>
		public GameObject gameObject => _back.gameObject;
	}
}
