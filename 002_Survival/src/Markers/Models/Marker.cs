using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Markers.Models
{
	// Token: 0x02000169 RID: 361
	public class Marker
	{
		// Token: 0x02000A8C RID: 2700
		public enum Type
		{
			// Token: 0x04003C30 RID: 15408
			Default,
			// Token: 0x04003C31 RID: 15409
			Bubble,
			// Token: 0x04003C32 RID: 15410
			Island,
			// Token: 0x04003C33 RID: 15411
			BubbleGrower,
			/// <summary>A point of the global map.</summary>
			Point
		}

		// Token: 0x040006B6 RID: 1718
		public string Uid;

		// Token: 0x040006B7 RID: 1719
		public string SupportUid;

		// Token: 0x040006B8 RID: 1720
		public string Icon;

		// Token: 0x040006B9 RID: 1721
		public Vector3 Position;

		// Token: 0x040006BA RID: 1722
		public float DrawDistance;

		// Token: 0x040006BB RID: 1723
		public float MinDrawDistance;

		// Token: 0x040006BC RID: 1724
		public readonly bool Less;

		// Token: 0x040006BD RID: 1725
		public bool IsAlwaysVisible;

		// Token: 0x040006BE RID: 1726
		public readonly Action OnClick;

		// Token: 0x040006BF RID: 1727
		public readonly Action<string> OnClickWithUID;

		// Token: 0x040006C0 RID: 1728
		public Color IconColor;

		// Token: 0x040006C1 RID: 1729
		public Color CircleColor;

		// Token: 0x040006C2 RID: 1730
		public bool IsPulse;

		// Token: 0x040006C3 RID: 1731
		public float Scale;

		// Token: 0x040006C4 RID: 1732
		public string NewRomb;

		// Token: 0x040006C5 RID: 1733
		public bool IsAlwaysSelect;

		// Token: 0x040006C6 RID: 1734
		public bool WithFinger;

		// Token: 0x040006C7 RID: 1735
		public bool WithArrow;

		// Token: 0x040006C8 RID: 1736
		public float ArrowSize;

		// Token: 0x040006C9 RID: 1737
		public bool Hide;

		// Token: 0x040006CA RID: 1738
		public Marker.Type MarkerType;

		/// <summary>
		/// How high above its object the marker is drawn.
		/// </summary>
		public float OffsetY;

		/// <summary>
		/// The marker's entries: its position, draw radius, whether it marks a scene object (not an
		/// island), its arrow and icon (over its fields), and the ones it is given (progress,
		/// timers, recipe).
		/// </summary>
		public readonly List<object> Entries = new List<object>();

		public T GetEntry<T>() where T : class => GetEntries<T>().FirstOrDefault();

		public T[] GetEntries<T>() where T : class => FieldEntries().Concat(Entries).OfType<T>().ToArray();

		public bool HasEntry<T>() where T : class => GetEntry<T>() != null;

		private IEnumerable<object> FieldEntries()
		{
			yield return new Vector3Entry(this);
			yield return new RadiusEntry(this);
			yield return new SceneEntry { IsSceneMarker = MarkerType != Type.Island };
			if (WithArrow)
				yield return new ArrowEntry();
			if (!string.IsNullOrEmpty(Icon))
				yield return new Markers.Models.Icon();
		}
	}
}
