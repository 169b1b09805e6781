/*
 * A tutorial marker with a Uid whose arrow starts hidden in Awake and is toggled later through
 * ShowArrow.
 */
using UnityEngine;

namespace Other
{
	public class TutorialObject : MonoBehaviour
	{
		[SerializeField]
		private GameObject _arrow;

		public string Uid;

		private void Awake()
		{
			ShowArrow(false);
		}

		public void ShowArrow(bool show)
		{
			_arrow.SetActive(show);
		}
	}
}
