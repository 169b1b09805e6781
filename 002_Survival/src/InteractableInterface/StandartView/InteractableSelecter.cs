/*
 * Unity UI component that marks a selected interactable object. It holds scene references to an
 * animator, left and right objects, a canvas group, a shadow and push text. It also references
 * circle, square and rounded-square shape objects, and a line laid between two point images.
 * Select and SelectForTime receive the object's transform, its view type, a forced hand direction,
 * and shadow and parent-up flags. SetVisible toggles the whole GameObject.
 */
using InteractableInterface.Models;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace InteractableInterface.StandartView
{
	public class InteractableSelecter : MonoBehaviour
	{
		private Vector3 _current;

		private Vector3 _clampedVect;

		private Vector3 _centerVect;

		private float _center;

		private Transform _objectTransform;

		[SerializeField]
		private Animator _animator;

		[SerializeField]
		private GameObject _left;

		[SerializeField]
		private GameObject _right;

		[SerializeField]
		private CanvasGroup _canvas;

		[SerializeField]
		private InteractableShadow _shadow;

		[SerializeField]
		private InteractableText _textPush;

		[SerializeField]
		private GameObject _forMagnify;

		[SerializeField]
		private GameObject _circleObject;

		[SerializeField]
		private GameObject _squareObject;

		[SerializeField]
		private GameObject _roundSquareObject;

		[SerializeField]
		private GameObject _bigBlackSquare;

		[SerializeField]
		private GameObject[] _smallOrangeSquares;

		[SerializeField]
		private RectTransform _line;

		[SerializeField]
		private Image _point1;

		[SerializeField]
		private Image _point2;

		/// <summary>
		/// Animator parameter hashes for x, y and left. They are static readonly, so every selecter
		/// instance shares them.
		/// </summary>
		private static readonly int _xHash;

		private static readonly int _yHash;

		private static readonly int _leftHash;

		private InteractableHandForcedDirection _direction;

		private float _canvasScaleX;

		private float _canvasScaleY;

		/// <summary>
		/// Virtual so that subclasses can change how visibility is applied. This version activates
		/// or deactivates the GameObject, and Unity does not run LateUpdate on an inactive object,
		/// so hiding it also stops that per-frame work.
		/// </summary>
		public virtual void SetVisible(bool on)
		{
			gameObject.SetActive(on);
		}

		private void Start()
		{
		}

		public void SelectForTime(Transform objectTransform, InteractableViewType type, InteractableHandForcedDirection direction, bool withShadow, bool parentUp, float time)
		{
		}

		public virtual void Select(Transform objectTransform, InteractableViewType type, InteractableHandForcedDirection direction, bool withShadow, bool parentUp, string txt = "", bool isTextUp = false)
		{
		}

		private IEnumerator SetSizeAndShadow(Transform objectTransform, InteractableViewType type, bool withShadow, bool parentUp)
		{
			return null;
		}

		private void SetLine()
		{
		}

		private void DrawLine(float x1, float y1, float x2, float y2)
		{
		}

		private void SetShadow(InteractableViewType type)
		{
		}

		public void Deselect()
		{
		}

		private void AnchorToObject(Transform objectTransform, bool parentUp)
		{
		}

		private void SetScrollRectsStill(bool still)
		{
		}

		protected virtual void HandAnimationStart()
		{
		}

		private void SetForcedDirection()
		{
		}

		private bool ScreenLeftOrRight(Vector3 point)
		{
			return default(bool);
		}

		private void LateUpdate()
		{
		}
	}
}
