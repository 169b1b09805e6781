/*
 * Runs a yes/no popup. Open sets default texts from localization keys, then header and text by
 * uid, and lets a caller's Title and Description override them. Listen and Unlisten attach and
 * detach the button handlers. Pressing no runs the caller's no action and dispatches OnBack with
 * this popup's Name; pressing yes runs the yes action and closes the same way unless YesAfter is
 * set.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization;
using Acme.Localization.Controllers;
using DefaultNamespace;
using Survival.Views.UIView;

namespace Survival.Windows
{
    public class YesNoPopupManager : AbstractWindowManager, IOpen<YesNoPopupManager.Data>, IPopUp
    {
        public class Data
        {
            public string Uid;
            /// <summary>
            /// Both actions default to empty lambdas, so an unset answer does nothing; the handlers
            /// still guard against a caller assigning null.
            /// </summary>
            public Action OnYes = () => { };
            public Action OnNo = () => { };
            public bool GrayIcons;
            /// <summary>
            /// When true, pressing yes runs the yes action without dispatching OnBack, so the popup
            /// stays open.
            /// </summary>
            public bool YesAfter;
            /// <summary>
            /// A header and text of the caller's own, shown instead of the uid's.
            /// </summary>
            public string Title;
            public string Description;
            public bool NoRed;

            public Data()
            {
            }

            /// <summary>
            /// A question of the caller's own (the yes and no texts go unshown); onAnswer hears which was pressed.
            /// </summary>
            public Data(string text, string yes, string no, Action<bool> onAnswer)
            {
                Description = text;
                OnYes = () => onAnswer?.Invoke(true);
                OnNo = () => onAnswer?.Invoke(false);
            }

            /// <summary>
            /// What the yes button runs.
            /// </summary>
            public Action OnClick { get => OnYes; set => OnYes = value; }
        }
        
        private readonly YesNoPopup _view;
        private readonly OnBack _onBack;
        private readonly LocalizationManager _localization;
        private Action _onYes;
        private Action _onNo;
        private bool _yesAfter;

        public override void Listen ()
        {
            _view.BtnYes.onClick.AddListener(OnYes);
            _view.BtnNo.onClick.AddListener(OnNo);
        }

        public void Open(Data data)
        {
            // Defaults are rewritten on every Open. A uid outside the switch with no Title
            // therefore keeps the generic header and button texts, and Text keeps whatever it last
            // held.
            _view.Header.Row(_localization.GetText("145"));
            _view.TextYes.text = _localization.GetText("148");
            _view.TextNo.text = _localization.GetText("110");
            _view.ItemIconYes.gameObject.SetActive(false);
            _onYes = data.OnYes;
            _onNo = data.OnNo;

            switch (data.Uid)
            {
                case Constant.Popups.Defaults.AskSuicide:
                    _view.Header.Row(_localization.GetText("3"));
                    _view.Text.Row(_localization.GetText("145"));
                    break;
                case Constant.Popups.Defaults.AskQiutProcess:
                    _view.Header.Row(_localization.GetText("15TIER3"));
                    _view.Text.Row(_localization.GetText("128"));
                    break;
                case Constant.Popups.Defaults.AskExpire:
                    _view.Header.Row(_localization.GetText("16"));
                    _view.Text.Row(_localization.GetText("131"));
                    break;
            }
            // Title alone turns on the custom texts, so a Description without a Title is ignored.
            // A Title sets Text from Description even when Description is null.
            if (data.Title != null)
            {
                _view.Header.Row(data.Title);
                _view.Text.Row(data.Description);
            }
            _yesAfter = data.YesAfter;
        }

        private void OnYes()
        {
            // The caller's action runs before the close dispatch, so it runs while the popup is
            // still open.
            _onYes?.Invoke();
            if(!_yesAfter)
                _onBack.Dispatch(Name);
        }
        private void OnNo()
        {
            _onNo?.Invoke();
            _onBack.Dispatch(Name);
        }

        /// <summary>
        /// Takes off what Listen added, so the next opening's yes runs once.
        /// </summary>
        public override void Unlisten()
        {
            _view.BtnYes.onClick.RemoveListener(OnYes);
            _view.BtnNo.onClick.RemoveListener(OnNo);
        }

    }
}
