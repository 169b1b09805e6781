/*
 * Drives the dialog window through one dialog's phrases. Open stores the dialog, and Show resets
 * the cursor and shows the first phrase. Every continue press advances one phrase. When the
 * phrases run out, or an invalid phrase is reached, the window switches to the telephone view
 * built from the last invalid phrase. If there is no such phrase, it closes. Open has to run
 * before Show, because ShowPhrase reads _currentDialog.
 */
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Construct.Replace.Signals;
using Dialogs.Models;
using Dialogs.Views;
using Statistics.Signals;
using Survival.Controllers;
using UnityEngine;

namespace Dialogs.Managers
{
    public class DialogWindowManager : AbstractWindowManager, IOpen<Dialog>, IPopUp
    {
        readonly DialogWindowView _view;
        readonly Dialogs _dialogs;
        readonly StatisticsInc _statisticsInc;
        readonly LocalizationManager _localization;
        readonly OnBack _onBack;
        readonly PlayerManager _playerManager;
        readonly ReplaceSignals _replaceSignals;

        Dialog _currentDialog;
        int _currentPhrase;
        bool _isLeft;
        
        public override void Listen()
        {
            _view.Listen(ShowPhrase, ShowCall, Close);
            _onBack.AddListener(Close);
        }

        public override void Show()
        {
            // Starting at -1 makes the increment in ShowPhrase land on index 0.
            _currentPhrase = -1;
            ShowPhrase();
        }

        void ShowPhrase()
        {
            _currentPhrase++;
            var phrases = _currentDialog.Phrases;
            // With three phrases, the fourth call asks for index 3 and gets null, which routes to
            // ShowCall.
            var phrase = phrases.ElementAtOrDefault(_currentPhrase);
            if (phrase != null && phrase.IsValid)
            {
                // isLast is true when the index equals Count - 1, so the panel swaps its continue
                // button for the close button.
                _view.ShowPanel(phrase.PortraitIcon, phrase.Name, phrase.Text, phrase.IsLeft, _currentPhrase == phrases.Count - 1);
            }
            else ShowCall();
        }

        void ShowCall()
        {
            // Takes the last phrase that is not valid and uses its Value2 as the telephone icon.
            var lastPhrase = _currentDialog.Phrases.LastOrDefault(x => !x.IsValid);
            if (lastPhrase != null)
            {
                _view.ShowTelephone(lastPhrase.Value2, lastPhrase.Name);
                _isLeft = lastPhrase.IsLeft;
            }
            else Close();
        }

        void TakeCall()
        {
        }

        void Close()
        {
            // Removing the back listener keeps a later back press from running Close a second
            // time.
            _onBack.RemoveListener(Close);
            
            // After the swipe-out finishes, nothing further runs.
            _onCompleteSwipeOutAction = () => { };
            base.SetDelay(TimeDelay);
            _view.SwipeAndHide();
        }

        public void Open(Dialog value)
        {
            _currentDialog = value;
        }
    }
}
