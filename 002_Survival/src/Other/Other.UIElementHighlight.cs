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
	}
}
