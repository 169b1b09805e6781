using Survival.Views;

namespace Other
{
	public class TutorialLog : UnityEngine.MonoBehaviour
	{
		private const float VISIBLE_DISTANCE = 15f;

		[UnityEngine.SerializeField]
		private UnityEngine.GameObject _arrow;

		private Movement _player;

		private float _distance;

		private void Awake()
		{
		}

		private void Update()
		{
		}
	}
}
