/*
 * Plays a one-off dolphin leap at start: it tilts, jumps down DEEP, then after 1.5 × TIME tilts
 * further and swims forward DISTANCE on z.
 */
using DG.Tweening;
using UnityEngine;

namespace Other
{
	public class Dolphin : MonoBehaviour
	{
		[SerializeField] private float TIME = 1.5f, DISTANCE = 40, DEEP = 4f;
		private void Start() => LookAt();
		
		private void LookAt()
		{
			var target = transform.position - new Vector3(0, DEEP, 0);
			transform.DORotate(new Vector3(-40, 0, 0), TIME / 3);
			transform.DOJump(target, 15, 1, TIME);
			// ComeBack waits until after the jump ends, e.g. 2.25 s for TIME 1.5, and rises DEEP
			// again to regain the starting height.
			Invoke(nameof(ComeBack), TIME * 1.5f);
		}

		private void ComeBack()
		{
			transform.DORotate(new Vector3(-90, 0, 0), TIME / 3);
			transform.DOMove(transform.position + new Vector3(0, DEEP, DISTANCE), TIME);
		}
	}
}
