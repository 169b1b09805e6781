using DG.Tweening;
using UnityEngine;

namespace Other
{
	public class WaterMove : MonoBehaviour
	{
		[SerializeField]
		private GameObject _water;

		public void Move(Vector3 to, float time)
		{
		}

		public void Stop()
		{
		}
	}
}
