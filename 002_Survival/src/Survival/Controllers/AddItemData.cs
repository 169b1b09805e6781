/*
 * Request to add items, with callbacks for enough space and no space, a placement, and flags for
 * mail fallback and hiding the screen message.
 */
using System;

namespace Survival.Controllers
{
	public class AddItemData
	{
		public ItemsForAdd Items;
		public Action<bool> OnSpaceEnough;
		public Action<ItemsForAdd> NoSpace;
		public string Placement;
		public bool IfNotEnoughPlaceThenSendToMail;
		public bool NoMessageOnScreen;
	}

}
