/*
 * Window that groups crafting upgrade panels into five containers: recipes, info, upgrade, shop
 * button and processes. Each Attach method switches on its own container. Unlisten switches all
 * five off again, so a reused window shows only what is attached after that.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using DG.Tweening;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views
{
	public class UICraftUpgradableView : AbstractWindowPrefab
	{
		[SerializeField] private UISimpleButton _close;
		
		[SerializeField] private Transform _main;
		[SerializeField] private Transform _secondary;
		
		[SerializeField] private Transform _upgrade;
		[SerializeField] private Transform _addPanelForShopButton;
		[SerializeField] private Transform _addPanelForProcesses;

		/// <summary>
		/// Routes the close button's click to the caller's callback.
		/// </summary>
		public void Listen(Action onClose)
		{
			_close.OnClick(onClose);
		}

		/// <summary>
		/// Leaves the close button's binding in place; only the containers are reset here.
		/// </summary>
		public override void Unlisten()
		{
			_main.gameObject.SetActive(false);
			_secondary.gameObject.SetActive(false);
			
			_upgrade.gameObject.SetActive(false);

			_addPanelForShopButton.gameObject.SetActive(false);
			_addPanelForProcesses.gameObject.SetActive(false);
		}
		
		public void AttachRecipes(IPanel panel)
		{
			_main.gameObject.SetActive(true);
		}
		
		public void AttachInfo(IPanel panel)
		{
			_secondary.gameObject.SetActive(true);
		}

		public void AttachShopButton(IPanel panel)
		{
			_addPanelForShopButton.gameObject.SetActive(true);
		}

		public void AttachProcessesView(IPanel panel)
		{
			_addPanelForProcesses.gameObject.SetActive(true);
		}

		public void AttachUpgrade(IPanel panel)
		{
			_upgrade.gameObject.SetActive(true);
		}
	}
}
