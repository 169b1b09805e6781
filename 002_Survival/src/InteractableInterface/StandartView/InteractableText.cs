/*
 * Unity UI label for an interactable. Show receives a target transform, the text, a callback and
 * two placement flags. Between frames the component keeps a Text, a background RectTransform, and
 * cached size, position and canvas-scale values.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace InteractableInterface.StandartView
{
	public partial class InteractableText : MonoBehaviour
	{
		[SerializeField]
		private Text _text;

		[SerializeField]
		private RectTransform _back;

		private RectTransform _rectText;

		private float _startWidth;

		private Transform _obj;

		private bool _withPos;

		private Action _onSet;

		private float _canvasScaleX;

		private float _canvasScaleY;

		private float _newSizeX;

		private float _newSizeY;

		private float _newPosX;

		public void Show(Transform obj, string txt, Action onSet, bool upPos = true, bool withPos = false)
		{
		}

		private float GetCenter()
		{
			return default(float);
		}

		private void SetBackSize()
		{
		}

		private void Update()
		{
		}
	}
}
