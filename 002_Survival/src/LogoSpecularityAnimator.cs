/*
 * Component with inspector-set start and end X, speed and delay values.
 */
using UnityEngine;

public class LogoSpecularityAnimator : MonoBehaviour
{
	// Fields
	public float startX;
	public float endX;
	public float speed;
	public float delay;
}
