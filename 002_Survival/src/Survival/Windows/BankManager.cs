/*
 * Runs the bank window, which opens on a named value such as "Deposit" or "Gem" and also shows the
 * goods of the advanced shop. Open stores the value, hides the window if it is already shown and
 * shows it again, so each Show reads the latest value. Show decides which panels appear from
 * whether any shop good has a visible button. Listen attaches the shop to the view and starts it
 * listening; Unlisten stops the shop and detaches it.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Construct.Replace.Signals;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel;
using System.Collections.Generic;
using System.Linq;

namespace Survival.Windows;

public class BankManager : AbstractWindowManager, IRootWindow, IOpen<string>
{
	private readonly Survival.Views.UIView.UIBankView _view;

	private readonly OnBack _onBack;

	private readonly ReplaceSignals.Reset _replaceSignalsReset;

	private readonly PauseSettings _pauseSettings;

	private readonly AdvancedShopPanelManager _shop;

	private readonly List<IPanel> _panels;

	/// <summary>
	/// Set by Show when at least one shop good's button is visible; it decides whether ordinary
	/// panels are shown or hidden.
	/// </summary>
	private bool _isPause;

	private bool _isOpen;

	public bool IsOpen => _isOpen;

	private readonly IPanel _mailButton;

	private readonly IPanel _topOffers;

	/// <summary>
	/// The value last passed to Open; Show and the label binding both read it.
	/// </summary>
	private string _value;

	public override void Show()
	{
		UpdateWithBase();
		// Example: if any good's UiButton is visible, _isPause is true and every panel other than
		// the title, cash and bonus panels is shown; if none is visible, those panels are hidden.
		_isPause = _shop.Goods.Any((AdvanceShopGoodItem good) => good.UiButton.Visible);
		_isOpen = true;
		_shop.OpenedValue = _value;
		// Only the value "Gem" gives 1 here; "Deposit" or any other value gives 0.
		_view.IntOnData(_value == "Gem" ? 1 : 0);
		Signal(_view.Show());
		Signal(base.AnimBackground.Show());
		_panels.ForEach(delegate(IPanel x)
		{
			switch (x.Uid)
			{
			case "BemkaTitle":
				x.Show(false, _view.IsCash);
				break;
			case "BemkaCash":
				x.Show();
				break;
			default:
			{
				if (_isPause)
				{
					if (!(x.Uid == "BemkaBonus"))
					{
						x.Show();
						break;
					}
					// The bonus panel follows IsShowBonus alone, so it is treated the same whether
					// _isPause is true or false.
					bool isShowBonus2 = x.IsShowBonus;
					if (isShowBonus2)
					{
						x.Show();
					}
					else
					{
						x.Hide();
					}
				}
				else
				{
					if (!(x.Uid == "BemkaBonus"))
					{
						x.Hide();
						break;
					}
					if (x.IsShowBonus)
					{
						x.Show();
					}
					else
					{
						x.Hide();
					}
				}
				break;
			}
			}
		});
		// These two panels are hidden on every Show, after the panel pass, whatever the value.
		_mailButton.Hide();
		_topOffers.Hide();
	}

	public override void Listen()
	{
		Signal(base.Background.OnClick(Close));
		Signal(_view.Click.CloseButton.OnClick(ShortClose));
		// The label reads _value through the lambda, so it always shows the value from the latest
		// Open.
		Signal(_view.Click.Text(() => _value, LabelColor));
		Signal(_view.Click.ClearButton.OnClick(Close));
		_replaceSignalsReset.Listen(Close);
		// The shop's goods show in the bank while it is open.
		_view.AttachShop(_shop);
		_shop.Listen();
	}

	public override void Unlisten()
	{
		Unsignal(base.Background.OnClick());
		Unsignal(_view.Click.Menu.BrandButton.OnClick());
		Unsignal(_view.Click.Menu.ShopButton.OnClick());
		Unsignal(_view.Click.Menu.UpgradeButton.OnClick());
		Unsignal(_view.Click.CloseButton.OnClick());
		Unsignal(_view.Click.Menu.ContractsButton.OnClick());
		Unsignal(_view.Click.Menu.ExchangeButton.OnClick());
		Unsignal(_view.Click.Menu.CraftingButton.OnClick());
		Unsignal(_view.Click.Text(() => _value, LabelColor));
		Unsignal(_view.Click.ClearButton.OnClick());
		_replaceSignalsReset.Unlisten(Close);
		_shop.Unlisten();
		_view.DetachPanel(_shop);
	}

	private void Close()
	{
		Hide(null);
	}

	private IPanel Find(string search)
	{
		return _panels.FirstOrDefault((IPanel x) => x.Uid == search);
	}

	public void Open(string value)
	{
		// The matching panel is shown before the window reopens, but Show's panel pass then shows
		// or hides it again by its Uid.
		Find(value)?.Show(null);
		ShortClose();
		_value = value;
		Show();
	}

	/// <summary>
	/// The label's colour; a close of the window that is open (before it opens again).
	/// </summary>
	private static readonly UnityEngine.Color LabelColor = UnityEngine.Color.white;

	/// <summary>
	/// Hides only when the window is shown, so the close button and Open do nothing on a window
	/// that is already hidden.
	/// </summary>
	private void ShortClose()
	{
		if (IsShown)
			Hide(null);
	}

	/// <summary>
	/// The bank opens on its deposit, over the HUD's status bar and the panels open.
	/// </summary>
	public void ShowDeposit(Acme.Gui.Abstractions.AbstractPanel statusBar, Acme.Gui.Abstractions.AbstractPanel inventory,
		Acme.Gui.Abstractions.AbstractPanel dropContainer) => Open("Deposit");
}
