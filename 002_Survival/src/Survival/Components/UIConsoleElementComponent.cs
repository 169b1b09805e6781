/*
 * Shows one message with an icon, text and background loaded from Resources by path, then fades it
 * out over three seconds. After that it deactivates itself and calls the hide callback, and IsFree
 * then marks the element as reusable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Components {
	public class UIConsoleElementComponent : MonoBehaviour {
		[SerializeField] private Image _icon;
		[SerializeField] private Text _label;
		[SerializeField] private Image _background;
		[SerializeField] private CanvasGroup _canvas;

		private float _size;
		private Vector3 _position;
		private Action _onHide;

		/// <summary>
		/// Seconds a message takes to fade out.
		/// </summary>
		private const float LifeTime = 3f;

		public void Show(Vector3 position, string icon, string text, string background, Action onHide) {
			_position = position;
			transform.position = position;
			_icon.sprite = Resources.Load<Sprite>(icon);
			_label.text = text;
			_background.sprite = Resources.Load<Sprite>(background);
			_onHide = onHide;
			_size = 1f;
			_canvas.alpha = 1f;
			gameObject.SetActive(true);
		}

		public void Move(Vector3 position) {
			_position = position;
			transform.position = position;
		}

		private void Update() {
			// _size falls by 1 per LifeTime seconds; at 60 frames per second each frame removes
			// about 0.0056, so from 1 it reaches 0 after roughly 180 frames.
			_size -= Time.deltaTime / LifeTime;
			_canvas.alpha = Mathf.Clamp01(_size);
			if (_size <= 0f)
				Hide();
		}

		public void Hide() {
			gameObject.SetActive(false);
			// The callback runs after deactivation, so within it IsFree already reads true.
			_onHide?.Invoke();
		}

		public bool IsFree => !gameObject.activeSelf;
	}
}
