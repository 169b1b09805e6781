/*
 * Passes the listener's window list, last entry already flagged, straight to the window-open
 * sequencer without copying or filtering it.
 */
using DefaultNamespace.ModernDialogs.Data;
using System.Collections.Generic;
using UnityEngine;
using Acme.Localization.Controllers;

namespace DefaultNamespace.ModernDialogs.Interface
{
	public class ModernDialogStarter : IModernDialogStarter
	{
		private readonly WindowsOpenSequencer _windowsOpenSequencer;
		
		public void Start(List<ModernDialogWindowValue> list)
		{
			_windowsOpenSequencer.StartPipe(list);
		}
	}
}
