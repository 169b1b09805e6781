/*
 * Drives the shop's mail button. Clicking it opens the mail window through the windows controller.
 * Its red mark shows the mail manager's message count. Listen subscribes ShowRedMark to mail
 * updates and then calls it once, so the count is right before any update arrives.
 */
using Acme.Gui.Controllers;
using DefaultNamespace.AdvancedShop.AdvancedShopMailPanel;
using DefaultNamespace.ModernShop.Mail;
using DefaultNamespace.Survival.AdditionalPanel;
using Survival.Common;
using Survival.Controllers;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvancedShopMailPanel
{
	public class AdvancedShopMailButtonManager : AbstractPanelManager
	{
		private readonly AdvancedShopMailButtonView _view;
		private readonly WindowsController _windows;
		private readonly MailManager _mailManager;
		
		public override string Uid
		{
			get { return null; }
		}

		public override void Listen()
		{
			_view.Listen(OnMail);
			_mailManager.DoOnUpdate(ShowRedMark);
			ShowRedMark();
		}

		private void ShowRedMark()
		{
			var count = _mailManager.CountMessages();
			_view.SetMailCount(count);
		}
		
		private void OnMail()
		{
			_windows.Show(WindowsUids.AdvancedShopMailPanel);
		}
	}
}
