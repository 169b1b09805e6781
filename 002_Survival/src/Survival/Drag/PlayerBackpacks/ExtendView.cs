/*
 * Shows or clears a backpack's extension container and picks which blocked-line object is active.
 */
using Survival.Controllers.ActionWithItemsButtons;
using Survival.Widgets;
using System.Linq;
using UnityEngine;
using Containers;
using Survival.Widgets.UI.Button;

namespace Survival.Drag.PlayerBackpacks
{
	public partial class ExtendView : MonoBehaviour
	{
		[SerializeField] private GameObject[] _blockedLine;
		
		public UISimpleButton        ExtendButton;
		public UIDragContainerDisplay ExtendContainer;

		public void ShowExtendButton(bool show, int position)
		{
			// Only the object at position + 1 stays active. E.g. position 2 activates index 3, and
			// a position past the array's end leaves all of them off.
			for (int i = 0; i < _blockedLine.Length; i++)
			{
				_blockedLine[i].SetActive(i == position + 1);
			}
		}

		public void Show(IStorage currentBackpack, bool isExtend, bool isExtendMax)
		{
			if (isExtend)
			{
				if (currentBackpack == null)
				{
					ExtendContainer.CleanUp();	
					return;
				}
				
				ExtendContainer.InitializeContainer
				(
					containerInfo: currentBackpack.Container,
					dragCount: currentBackpack.Container.Length,
					dragType: UIDragType.Inventory
				);
				
				// When the container holds more item keys than its length, cells past the
				// initialized count are disabled.
				if (currentBackpack.Container.Length < currentBackpack.Container.GetItemKeys().Count())
				{
					ExtendContainer.DisableOverTheCountOfInitializedCells();
				}

				ExtendContainer.Refresh();
			}
			else
			{
				bool activeExtendButton = ExtendButton.gameObject.activeSelf;
				// When the max flag matches the button's active state, nothing changes and no
				// refresh runs. Otherwise the button is hidden if shown and the container is
				// cleared.
				if (isExtendMax != activeExtendButton)
				{
					if (activeExtendButton)
						ExtendButton.gameObject.SetActive(false);
				}
				else return;
				
				ExtendContainer.CleanUp();	
			}
		
			Refresh();
		}

		private void Refresh()
		{
			if (ExtendContainer.Storage != null)
				ExtendContainer.Refresh();
		}
	}
}
