/*
 * Turns statistics events into dialog sequences: the event key selects a dialog entry, its windows
 * report which phrases are enabled now, and the resulting list, last item flagged, goes to the
 * starter. Random and Current dialogs show only a shuffled subset. DisableDialogs mutes the whole
 * flow until switched back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.ModernDialogs.Data;
using DefaultNamespace.ModernDialogs.Interface;
using DefaultNamespace.ModernQuestsSystem.EventsSource;
using Zenject;

namespace DefaultNamespace.ModernDialogs
{
	public class ModernDialogListener : IInitializable
	{
		private readonly IEventsSourceForDialogs _eventsSource;
		private readonly IModernDialogStarter _modernDialogStarter;
		private readonly ModernDialogData _data;

		private bool _isDisableListener;

		private void OnEvent(string key, int quantity)
		{
			if (_isDisableListener)
			{
				return;
			}

			var data = _data.Get(key);
			if (data == null)
			{
				return;
			}
			
			var list = GetListForShow(data);
			if (list.Count == 0)
			{
				return;
			}
			// The last window shows Close instead of Next.
			list[list.Count - 1].IsLast = true;
			_modernDialogStarter.Start(list);
		}

		private List<ModernDialogWindowValue> GetListForShow(ModernDialogValue value)
		{
			List<ModernDialogWindowValue> requestList = new();
			if (value.Type is ModernDialogType.Random or ModernDialogType.Current)
			{
				List<ModernDialogWindowValue> needShow = new List<ModernDialogWindowValue>();
				foreach (var v in value.Windows)
				{
					var curr = v.Enable(DateTime.Now, quest => false);
					if (curr != null)
					{
						needShow.AddRange(curr);
					}
				}

				// Integer Range excludes its upper bound, so 10 enabled phrases give 5 to 9 shown,
				// and a single phrase gives 0, which OnEvent then skips.
				int count = UnityEngine.Random.Range(needShow.Count/ 2, needShow.Count);
				// Ordering by fresh GUIDs shuffles the phrases before the count is taken.
				needShow = needShow.OrderBy(x => Guid.NewGuid()).ToList();
				requestList.AddRange(needShow .Take(count));
				return requestList;
			}

			foreach (var v in value.Windows)
			{
				var curr = v.Enable(DateTime.Now, quest => false);
				if (curr != null)
				{
					requestList.AddRange(curr);
				}	
			}
			
			return requestList;
		}
		
		public void DisableDialogs(bool isDisable) => _isDisableListener = isDisable;

		public void Initialize() => _eventsSource.ListenOnEvents(OnEvent);
	}
}
