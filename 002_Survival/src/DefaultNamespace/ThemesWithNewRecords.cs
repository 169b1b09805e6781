using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace;

namespace DefaultNamespace
{
public class ThemesWithNewRecords
{
	private readonly DiarySaver _diarySaver;
	private readonly DiaryData _data;
	private Action _onChange;


	public bool HasNewRecordInAnyTheme()
	{
		return _data.DiaryThemeDates.ReachTop(c =>
		{
			foreach (var item in CoreServicesData.VictoryDates)
			{
				if (item.Theme != c.Theme)
					continue;
				
				if(item.Player == null)
					continue;
				
				// An entry counts only when it has a Player and its Value1 is later than the
				// theme's BeginningDate.
				if (item.Value1.CompareTo(c.BeginningDate) <= 0)
					continue;

				return true;
			}

			return false;
		});
	}

	/// <summary>
	/// Only one listener is kept, so a new call replaces the previous one.
	/// </summary>
	public void ListenOnChangeRecords(Action onChange)
	{
		_onChange = onChange;
	}

	public void UnlistenChangeRecords()
	{
		_onChange = null;
	}

	public bool HasNewRecordInTheme(List<DiarySaveValue> taken, string theme)
	{
		foreach (var value in taken)
		{
			if(value.DiaryTheme != theme)
				continue;
			
			DiaryValue d = _data.FindRecord(value);
			// A record is new when its BeginningDate is later than the saved Date; records not
			// found in the data are skipped.
			if(d == null || d.BeginningDate <= value.Date)
				continue;

			return true;
		}
		
		return false;
	}

	public void RecordsChange()
	{
		_onChange?.Invoke();
	}

	/// <summary>
	/// The themes of the saved records that have new records.
	/// </summary>
	public List<string> Data => _diarySaver.Data.Select(x => x.DiaryTheme).Distinct()
		.Where(theme => HasNewRecordInTheme(_diarySaver.Data, theme)).ToList();

	/// <summary>
	/// The theme is opened: its records are seen as of when they began.
	/// </summary>
	public void SetTheme(string theme)
	{
		foreach (var value in _diarySaver.Data.Where(x => x.DiaryTheme == theme))
		{
			var record = _data.FindRecord(value);
			if (record != null)
				value.Date = record.BeginningDate;
		}

		RecordsChange();
	}
}
}
