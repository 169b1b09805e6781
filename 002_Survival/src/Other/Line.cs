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
		/// <summary>
		/// Stretches the line from (x1, y1) to (x2, y2): placed at the middle, as long as the
		/// distance, turned along the way.
		/// </summary>
		public void Draw(float x1, float y1, float x2, float y2)
		{
			var from = new Vector2(x1, y1);
			var to = new Vector2(x2, y2);
			_line.anchoredPosition = (from + to) / 2f;
			_line.sizeDelta = new Vector2(Vector2.Distance(from, to), _line.sizeDelta.y);
			_line.localEulerAngles = new Vector3(0f, 0f, Mathf.Atan2(y2 - y1, x2 - x1) * Mathf.Rad2Deg);
		}
	}
}
