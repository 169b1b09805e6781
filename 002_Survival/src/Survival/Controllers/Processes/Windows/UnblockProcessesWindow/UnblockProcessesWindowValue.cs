/*
 * Window data: whether to include the generator window, plus an OnUnblock callback.
 */
using System;

namespace Survival.Controllers.Processes.Windows.UnblockProcessesWindow
{
	[Serializable]
	public class UnblockProcessesWindowValue
	{
		public bool WithGeneratorWindow;
		public Action OnUnblock;
	}
}
