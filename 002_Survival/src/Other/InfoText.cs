/*
 * A UI Text that also receives pointer clicks through IPointerClickHandler and overrides mesh
 * population; it keeps a string array, a vertex buffer and a list of Bounds2D rectangles, each
 * given by a min and a max corner.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Other
{
	public class InfoText : Text, IPointerClickHandler
	{
		private readonly string[] _links;

		private readonly UIVertex[] m_TempVerts;

		private System.Collections.Generic.List<InfoText.Bounds2D> bounds;

		protected override void OnPopulateMesh(VertexHelper toFill)
		{
		}

		public void OnPointerClick(PointerEventData eventData)
		{
		}

		private class Bounds2D
		{
			public Vector2 min;

			public Vector2 max;

			public void AddPoint(Vector2 point)
			{
			}

			public bool Inside(Vector2 point)
			{
				return default(bool);
			}
		}
	}
}
