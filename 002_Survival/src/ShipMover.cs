/*
 * Component storing a single private Vector3 primary position.
 */
using UnityEngine;

public class ShipMover : MonoBehaviour
{
	// Fields
	private Vector3 _primaryPosition;
}
