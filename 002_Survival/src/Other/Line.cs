using UnityEngine;

namespace Other
{
	public class Line : MonoBehaviour
	{
		[SerializeField]
		private RectTransform _line;

		/// <summary>
		/// Draw has no body, so the line is never changed.
		/// </summary>
		public void Draw(float x1, float y1, float x2, float y2)
		{
		}
	}
}
