/*
 * Tells the skills button how many skill raises the player's current level allows, by asking the
 * up-saver.
 */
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
			_button.SetSkillsAvailable(GetSkillsAvailableNow());
		}

		/// <summary>
		/// The skills the player's level lets them raise now.
		/// </summary>
		private int GetSkillsAvailableNow()
		{
			// The level is read from the player's saved JSON on every call.
			return _upSaver.GetQuantityAvailable(_playerManager.GetPlayerJson().Level);
		}

		private void OnButtonClick()
		{
		}
	}
}
