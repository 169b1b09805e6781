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
		}

		public void SetDefault()
		{
		}
	}
}
