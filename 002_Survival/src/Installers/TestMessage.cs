/*
 * A MonoBehaviour with a repeated test-build banner text, two rects, a GUIStyle and a Vector2; its
 * Start and OnGUI bodies are empty.
 */
using UnityEngine;

namespace Installers
{
	public class TestMessage : MonoBehaviour
	{
		private void Start()
		{
		}

		private void OnGUI()
		{
		}

		private const string _text = "!TEST BUILD! !TEST BUILD! !TEST BUILD! !TEST BUILD! !TEST BUILD! !TEST BUILD! !TEST BUILD! !TEST BUILD! !TEST BUILD! ";

		private Rect _upRect;

		private Rect _downRect;

		private GUIStyle _style;

		private Vector2 _centerRight;
	}
}
