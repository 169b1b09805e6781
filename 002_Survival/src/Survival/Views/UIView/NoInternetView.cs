/*
 * One-button popup that shows a single description text at a time, picked by index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.UIView
{
	public class NoInternetView : UIPopupWindow1Button
	{
		[SerializeField]
		private List<Text> _descriptions;

		public void SelectDescription(int index)
		{
			// An out-of-range index such as -1 hides every description.
			for (var i = 0; i < _descriptions.Count; i++)
				_descriptions[i].gameObject.SetActive(i == index);
		}
	}
}
