/*
 * Holds serialized RectTransform references, set in the inspector, for the up, down, left, right
 * and center parts of an interactable shadow.
 */
using UnityEngine;

namespace InteractableInterface.StandartView
{
	public class InteractableShadow : MonoBehaviour
	{
		[SerializeField]
		private RectTransform _up;

		[SerializeField]
		private RectTransform _down;

		[SerializeField]
		private RectTransform _left;

		[SerializeField]
		private RectTransform _right;

		[SerializeField]
		private RectTransform _center;
	}
}
