using System;
using UnityEngine;
using UnityEngine.UI;

namespace Other
{
	/// <summary>
	/// Serializable lets Unity edit each element inline inside UIElementHighlight's array.
	/// </summary>
	[Serializable]
	public class UIElement
	{
		public Image Sprite;

		public Text Text;

		public Sprite HighlightSprite;

		public Sprite DefaultSprite;

		public bool UseColor;

		public Color HighlightColor;

		public Color DefaultColor;

		public void SetHighlight()
		{
		}

		public void SetDefault()
		{
		}
	}
}
