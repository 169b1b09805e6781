/*
 * Serializable backpack option: its uid, item uid, size and IAP uid.
 */
using System;

namespace Survival.Drag
{
	[Serializable]
	public class BackpackVariants
	{
		public string Uid;
		public string ItemUid;
		public int Size;
		public string IAP_Uid;
	}
}
