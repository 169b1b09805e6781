/*
 * Component exposing inspector-set U and V speed values.
 */
using UnityEngine;

public class UVAnimator : MonoBehaviour
{
	// Fields
	public float USpeed;
	public float VSpeed;
}
