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
			_player = FindObjectOfType<Movement>();
		}

		/// <summary>
		/// The arrow over the log shows while the player is within the visible distance.
		/// </summary>
		private void Update()
		{
			if (_player == null)
				return;
			_distance = UnityEngine.Vector3.Distance(_player.transform.position, transform.position);
			_arrow.SetActive(_distance < VISIBLE_DISTANCE);
		}
	}
}
