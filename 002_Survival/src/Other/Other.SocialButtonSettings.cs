using System.Collections.Generic;
using UnityEngine;

namespace Other
{
	/// <summary>
	/// Adds a "UI/SocialButtonSettings" entry to the editor's Create menu; order 0 puts it first in
	/// that submenu.
	/// </summary>
	[CreateAssetMenu(fileName = "SocialButtonSettings", menuName = "UI/SocialButtonSettings", order = 0)]
	public class SocialButtonSettings : UnityEngine.ScriptableObject
	{
		/// <summary>
		/// Public list, so Unity serializes it and shows it in the asset inspector.
		/// </summary>
		public List<Survival.Map.SocialButton.Settings> SocialButtons;

		public Survival.Map.SocialButton.Settings Get(string id)
		{
			return null;
		}

		public string GetUrl(string id)
		{
			return null;
		}
	}
}
