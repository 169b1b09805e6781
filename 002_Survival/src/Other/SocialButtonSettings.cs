/*
 * A ScriptableObject asset, made from the UI/SocialButtonSettings menu, holding a list of social
 * button settings; each named URL property looks up its entry by Id and yields that entry's Url,
 * or null when the list is null or nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Other
{
	[CreateAssetMenu(fileName = "SocialButtonSettings", menuName = "UI/SocialButtonSettings", order = 0)]
	public class SocialButtonSettings : UnityEngine.ScriptableObject
	{
		public List<Survival.Map.SocialButton.Settings> SocialButtons;

		public Survival.Map.SocialButton.Settings Get(string id)
		{
			// List.Find returns the first match, so a later duplicate Id is never reached.
			return SocialButtons?.Find(x => x.Id == id);
		}

		public string GetUrl(string id)
		{
			return Get(id)?.Url;
		}

		public string InstagramUrl => GetUrl("instagram");

		public string TwitterUrl => GetUrl("twitter");

		public string FacebookUrl => GetUrl("facebook");

		public string VkUrl => GetUrl("vk");

		public string YouTubeUrl => GetUrl("youtube");

		/// <summary>
		/// The social links, each with its token and whether it is shown.
		/// </summary>
		public List<Survival.Map.SocialButton.Settings> Settings => SocialButtons;
	}
}
