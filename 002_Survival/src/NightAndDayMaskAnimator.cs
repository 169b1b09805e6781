/*
 * Component exposing inspector-set maximum scale and speed values.
 */
using UnityEngine;

public class NightAndDayMaskAnimator : MonoBehaviour
{
	// Fields
	public float maxScale;
	public float speed;
}
