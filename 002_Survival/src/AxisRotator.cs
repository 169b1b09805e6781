/*
 * Rotates its object every frame by smooth degrees about Axis, in local space.
 */
using UnityEngine;

public class AxisRotator : MonoBehaviour
{
	public Vector3 Axis;

	public float smooth;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Rotate(this.Axis, this.smooth, Space.Self);
	}
}
