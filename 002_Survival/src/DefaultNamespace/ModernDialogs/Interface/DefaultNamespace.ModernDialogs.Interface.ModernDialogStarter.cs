using DefaultNamespace.Diary.Journal;
using DefaultNamespace.ModernDialogs.Data;
using DefaultNamespace.ModernDialogs.Signals;
using System.Collections.Generic;
using DefaultNamespace.Diaries.PlayerLogic;
using DefaultNamespace.Diaries.Settings;
using Diaries.Journal;
using UnityEngine;
using Utility = DefaultNamespace.Utils.Utility;
using Acme.Helpers.Functions;
using Acme.Localization.Controllers;

namespace DefaultNamespace.ModernDialogs.Interface
{
	/// <summary>
	/// Passes the window list to the sequencer, which opens the windows one after another.
	/// </summary>
	public class ModernDialogStarter : IModernDialogStarter
	{
		private readonly WindowsOpenSequencer _windowsOpenSequencer;
		
		public void Start(List<ModernDialogWindowValue> list)
		{
			_windowsOpenSequencer.StartPipe(list);
		}
	}
}
