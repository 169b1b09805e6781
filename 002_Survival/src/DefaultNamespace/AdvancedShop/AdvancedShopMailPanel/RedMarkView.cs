/*
 * Badge that writes a count into the first Text on this object or its children, looked up on first
 * use and then cached.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvancedShopMailPanel
{
	public class RedMarkView : MonoBehaviour
	{
		private Text _text;

		public void Set(int count)
		{
			var text = GetText();
			text.text = count.ToString();
		}
		
		private Text GetText()
		{
			if (_text != null)
			{
				return _text;
			}
			_text = GetComponentInChildren<Text>();
			return _text;
		}
	}
}
