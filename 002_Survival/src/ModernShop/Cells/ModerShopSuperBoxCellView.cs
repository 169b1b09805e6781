/*
 * A shop cell view for a super box that holds a save-key constant, timer and icon references, an
 * injected data service and time provider, and fields for an end time and an always-open flag.
 */
using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace.ModernShop;
using Spreadsheets.Time;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace ModernShop.Cells;

public class ModerShopSuperBoxCellView : ModernShopBaseCellView
{
	public const string SAVE_TIMER_SUPERBOX = "save.timer.superbox";

	/// <summary>
	/// NeedRefresh is static, so one value is shared by every instance of this cell; Unity does not
	/// serialize static fields.
	/// </summary>
	[HideInInspector]
	public static bool NeedRefresh;

	[SerializeField]
	private GameObject _timerButton;

	[SerializeField]
	private Text _timer;

	[SerializeField]
	private Image _icon;

	[Inject]
	private IDataService _dataService;

	[Inject]
	private BaseTimeProvider _timeProvider;

	[SerializeField]
	private GameObject _activeData;

	[SerializeField]
	private GameObject _timerData;

	private long _endTime;

	private bool _isAlwaysOpen;

	protected override void Set(Data data)
    {
		return;
	}

	private void Update()
    {
		return;
	}

	private void RefreshButtons()
    {
		return;
	}

	private void GetEndTime()
    {
		return;
	}

	public ModerShopSuperBoxCellView()
    {
		return;
	}
}
