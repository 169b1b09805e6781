/*
 * Every frame, moves _bottom from its starting point by a quarter of this object's x and z offset
 * from that same point; y stays fixed.
 */
using UnityEngine;

namespace Other
{
	public class FoundationChanger : MonoBehaviour
	{
		[SerializeField]
		private GameObject _bottom;
		
		private Vector3 _startPosition;

		private void Awake()
		{
			_startPosition = _bottom.transform.position;
		}

		private void Update()
		{
			ChangeFoundation();
		}

		private void ChangeFoundation()
		{
			// If this object is at start.x + 8, the bottom goes to start.x + 2.
			var position = _startPosition+ new Vector3((transform.position.x - _startPosition.x)/4,0,(transform.position.z - _startPosition.z)/4);
			_bottom.transform.position = position;
		}
	}
}
