/*
 * Runs the rate-us window. Open stores a callback and opens the window. While listening, game time
 * is paused and the back action closes it. Rate runs the stored callback, resumes time, logs a
 * rate and closes. Close resumes time, logs a reject and closes. SendMail opens the feedback
 * window.
 */
using System;
using Acme.Analytics;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Zenject;

namespace RateUs
{
    public class RateUsWindowManager : AbstractWindowManager, IOpen<Action>
    {
        readonly RateUsWindowView _view;
        readonly WindowsController _windows;
        readonly OnBack _onBack;
        readonly AnalyticsManager _analytics;
        readonly PauseSettings _pauseSettings;
        Action _onRate;

        public override void Listen()
        {
            _onBack.Add(Close);
            _view.Listen(Close, Rate, SendMail);
            _pauseSettings.SetTimePause(true);
        }

        public override void Unlisten() => _onBack.Remove(Close);

        void SendMail() => _windows.Open<SendMailManager>();

        void Rate()
        {
            // This is the callback stored by Open, so Open must run before the Rate button can be
            // pressed.
            _onRate();
            _pauseSettings.SetTimePause(false);
            _analytics.RateUsWindow.Rate();
            _windows.Close<RateUsWindowManager>();
        }

        void Close()
        {
            _pauseSettings.SetTimePause(false);
            _analytics.RateUsWindow.Reject();
            _windows.Close<RateUsWindowManager>();
        }

        public void Open(Action value)
        {
            _onRate = value;
            _windows.Open(this);
        }
    }
}
