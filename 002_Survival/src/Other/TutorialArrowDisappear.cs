/*
 * A MonoBehaviour with a serialized arrow object and a Movement reference, hooking OnEnable and
 * Update.
 */
using Survival.Views;
using UnityEngine;

namespace Other
{
	public class TutorialArrowDisappear : MonoBehaviour
	{
		[SerializeField]
		private GameObject _arrow;

		private Movement _player;

		private void OnEnable()
		{
		}

		private void Update()
		{
		}
	}
}
