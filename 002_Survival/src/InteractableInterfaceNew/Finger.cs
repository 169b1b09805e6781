using System;
using System.Collections.Generic;

namespace InteractableInterfaceNew
{
	// Token: 0x020001CC RID: 460
	[Serializable]
	public class Finger
	{
		// Token: 0x040008C5 RID: 2245
		public string Uid;

		// Token: 0x040008C6 RID: 2246
		public List<FingerEvents> Events;

		/// <summary>The analytics key sent when the finger shows, and the lists of what starts, hides, shows
		/// (an object with the events that show it) and ends the finger, each by object uid.</summary>
		public string AnalyticKey;

		public List<string> Start;

		public List<string> Hide;

		public List<KeyValuePair<string, FingerEvents>> Show;

		public List<string> End;

		public string Key => Uid;

		public string Analytics => AnalyticKey;

		public List<string> Starts => Start;

		public List<string> Hides => Hide;

		public List<KeyValuePair<string, FingerEvents>> Shows => Show;

		public List<string> Ends => End;
	}
}
