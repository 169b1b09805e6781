using UnityEngine;
namespace MainScreen.Premium
{
	// Token: 0x02000182 RID: 386
	public class PremiumWindowData
	{
		// Token: 0x04000761 RID: 1889
		public string Text1;

		// Token: 0x04000762 RID: 1890
		public string Text2;

		/// <summary>
		/// How many panels the window shows, the seconds before it moves on to the next and between its
		/// texts, and the sound its purchase plays.
		/// </summary>
		public int PanelsCount;
		public float NextTimeShow;
		public float TextTimeShow;
		public AudioClip Sound;
	}

	public static class PremiumSound
	{
		/// <summary>
		/// Plays the clip on a source of its own (no clip, no sound).
		/// </summary>
		public static void Play(this AudioClip clip)
		{
			if (clip != null)
				DefaultNamespace.Sound.Play(clip.name);
		}
	}
}
