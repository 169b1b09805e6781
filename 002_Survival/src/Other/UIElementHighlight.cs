using UnityEngine;
using UnityEngine.UI;

namespace Other
{
	public class UIElementHighlight : MonoBehaviour
	{
		[SerializeField]
		private UIElement[] Elements;

		public void SetHighlight()
		{
			foreach (var element in Elements)
				element.SetHighlight();
		}

		public void SetDefault()
		{
			foreach (var element in Elements)
				element.SetDefault();
		}

		private bool _highlight;

		/// <summary>
		/// Whether the elements are highlighted (set: highlights them, or puts them back to default).
		/// </summary>
		public bool Highlight
		{
			get => _highlight;
			set
			{
				_highlight = value;
				if (value) SetHighlight(); else SetDefault();
			}
		}
	}
}
