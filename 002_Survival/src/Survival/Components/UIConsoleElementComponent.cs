using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Components {
	/// <summary>
	/// On-screen console message that fades out. It stores the callback passed to Show as _onHide.
	/// </summary>
	public class UIConsoleElementComponent : MonoBehaviour {
		[SerializeField] private Image _icon;
		[SerializeField] private Text _label;
		[SerializeField] private Image _background;
		[SerializeField] private CanvasGroup _canvas;

		private float _size;
		private Vector3 _position;
		private Action _onHide;

		public void Show(Vector3 position, string icon, string text, string background, Action onHide) { }

		public void Move(Vector3 position) { }

		private void Update() { }

		public void Hide() { }

		/// <summary>
		/// Tells the caller whether this element currently shows nothing and can take a new
		/// message.
		/// </summary>
		public bool IsFree => default;
	}
}
