using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace
{
	public class SkillsManager
	{
		private readonly SkillsUpSaver _upSaver;

		private readonly global::Survival.Controllers.PlayerManager _playerManager;

		private readonly Acme.Gui.Controllers.WindowsController _windows;

		private readonly SkillsButton _button;

		private void OnButtonShow()
		{
		}

		private int GetSkillsAvailableNow()
		{
			return 0;
		}

		private void OnButtonClick()
		{
		}
	}
}
