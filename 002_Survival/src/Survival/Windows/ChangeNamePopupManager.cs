/*
 * Runs a popup where the player types a new name. Initialize loads the saved player data once. On
 * accept, the name is written to that data, saved, shown on the HUD status bar and sent to the
 * server. A closing sound and an apply sequence then run before the popup hides. While the popup
 * is listening, each dialog step also counts _delay down and hides the popup once _delay reaches
 * zero.
 */
using System;
using System.Threading.Tasks;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Save.Models;
using Spreadsheets.Stepables;
using Survival.Controllers;
using Survival.Signals;
using Survival.Views.Panels;
using Survival.Views.UIView;
using Zenject;

namespace Survival.Windows;

public class ChangeNamePopupManager : AbstractWindowManager, IInitializable, IStepable, IPopUp
{
	private readonly ChangeNamePopup _view;

	private readonly PlayerManager _playerManager;

	private readonly UIHudStatusBar _statusBar;

	private readonly OnBack _onBack;

	private PlayerJson _player;

	private int _delay;

	public override void Listen()
	{
		Signal(base.Listener.OnStep(StepState.DIALOG, Step));
		Signal(_view.Background.OnClick(OnClose));
		Signal(_view.CloseButton.OnClick(OnClose));
		Signal(_view.AcceptButton.OnClick(OnAccept));
		Signal(_onBack.Listen(OnClose));
	}

	public void Initialize()
	{
		base.IsReload = true;
		_player = _view.Overflow.LoadPlayerData();
	}

	private void OnClose()
	{
		Hide();
	}

	private void OnAccept(string name)
	{
		// The name is read from the input field, not from the name argument, and it is copied
		// before the field is cleared.
		_player.Name = _view.Input.text;
		_view.Overflow.SavePlayerData(_player);
		_statusBar.SetName(_view.Input.text);
		_view.Input.text = null;
		string newName = _player.Name;
		// The server update runs on a thread-pool task and is not awaited, so the save, the HUD
		// update and the closing sequence go ahead without waiting for the reply.
		async Task SendNameAsync()
		{
			await Task.Run(async delegate
			{
				await _view.Overflow.UpdateUserInfo(new UpdateUserInfoRequest
				{
					Name = newName
				});
			});
		}
		SendNameAsync();
		Signal(_playerManager.UpdateOrKeep(overflow: true));
		Watcher.Show(_view.Audio.OnClose(), 0L, delegate(ISource x)
		{
			Signal(_view.NameApplySeqeuence(delegate(Action complete)
			{
				// The apply sequence completes when the close sound stops, so it lasts as long as
				// the sound plays.
				x.OnStop(complete);
				x.Play();
			}));
			Hide();
		});
	}

	public bool IsPaused => true;

	public void Step()
	{
		// A _delay of 0 or less hides the popup on this step; a larger value delays the hide by
		// that many steps.
		if (_delay <= 0)
		{
			Hide();
		}
		else
		{
			_delay--;
		}
	}
}
