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
			Set(HighlightSprite, HighlightColor);
		}

		public void SetDefault()
		{
			Set(DefaultSprite, DefaultColor);
		}

		/// <summary>
		/// The image takes the sprite, and the colour (image and text) when UseColor is on.
		/// </summary>
		private void Set(Sprite sprite, Color color)
		{
			if (Sprite != null)
				Sprite.sprite = sprite;
			if (!UseColor)
				return;
			if (Sprite != null)
				Sprite.color = color;
			if (Text != null)
				Text.color = color;
		}
	}
}
