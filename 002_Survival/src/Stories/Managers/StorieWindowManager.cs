/*
 * Shows one story in a window, a step at a time. Open hooks the view's transition-finished event
 * and shows the window. When the event fires, OpenWindow looks up the story, starts at step 0 and
 * fills the view. Next advances a step, or closes on the last one. Closing sends an analytics
 * event with the step reached.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Adrvertise;
using Stories.ScriptableObjects;
using Stories.Views;

// ReSharper disable SpecifyACultureInStringConversionExplicitly

namespace Stories.Managers
{
	public class StorieWindowManager : AbstractWindowManager, Acme.Gui.Interfaces.IOpen<string>, Acme.Gui.Interfaces.IPopUp
	{
		private readonly StorieWindowView _view;
		private readonly OnBack _onBack;
		private readonly LocalizationManager _localization;
		private readonly AnalyticsRaft _analyticsRaft;
		private readonly ScriptableObjects.Stories _stories;

		/// <summary>
		/// Index into the current story's Steps; it is reset to 0 on each open.
		/// </summary>
		private int _currentStep;
		private Models.Storie _currentStorie;
		private bool _isLast;

		public override void Listen()
		{
			base.Listen();

			_view.Listen(OnNext, OnClose);
		}

		public void Open(string value)
		{
			_view.onTransitionFinish.AddListener(() => OpenWindow(value));
			Show();
		}

		public override void Show()
		{
			// Pushing OnClose onto the back stack lets the back action close the story, so the
			// analytics event is sent that way too.
			_onBack.Push(OnClose);
			base.Show();
		}

		private void OpenWindow(string value)
		{
			_currentStep = 0;
			_currentStorie = _stories.GetStorie(value);
			// A one-step story is last at once, so the view shows the continue button instead of
			// next.
			_isLast = _currentStep == _currentStorie.Steps.Length - 1;
			var currentStep = _currentStorie.Steps[_currentStep];
			_view.Refresh(_localization[_currentStorie.Uid], _localization[currentStep.Uid], currentStep.Icon,
				_isLast);
		}

		private void OnNext()
		{
			if (_isLast)
			{
				OnClose();
				return;
			}

			_currentStep++;
			_isLast = _currentStep == _currentStorie.Steps.Length - 1;
			var currentStep = _currentStorie.Steps[_currentStep];
			_view.Refresh(_localization[_currentStorie.Uid], _localization[currentStep.Uid], currentStep.Icon,
				_isLast);
		}

		private void OnClose()
		{
			// The value sent is the index reached, so a close on the first step sends "0".
			_analyticsRaft.Send("storie_" + _currentStorie.Uid, "storie_steps", _currentStep.ToString());
			Close();
		}
	}
}
