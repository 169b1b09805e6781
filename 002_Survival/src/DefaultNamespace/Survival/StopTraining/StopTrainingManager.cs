/*
 * Lets the player opt out of the tutorial. When a quest whose Uid is in START_QUESTS starts, a
 * yes/no popup opens. Confirming sets the stop flag, saves it under SAVE_KEY as a one-element bool
 * array, and dispatches a state reset for those quests. Declining changes nothing. The flag is
 * loaded on Zenject injection, so IsStop reflects the saved choice from then on, though Start
 * itself does not check it.
 */
using System;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Signals;
using Quests;
using Quests.Signals;
using Survival.Windows;

namespace DefaultNamespace.Survival.StopTraining
{
    public class StopTrainingManager
    {
        private const string SAVE_KEY = "save.stop.parameter";

        private readonly string[] START_QUESTS;
        
        private readonly IDataService _dataService;
        private readonly Transitions _transitions;
        private readonly QuestSignals _questSignals;

        private bool _isStop;
        private string _isStartQuest;

        public bool IsStop => _isStop;

        [Zenject.Inject]
        private void Initialize() => Load();

        public void Start(Quest quest)
        {
            if (Array.Exists(START_QUESTS, x => x == quest.Uid))
            {
                _isStartQuest = quest.Uid;
                ShowWindow();
            }
        }

        private void ShowWindow()
        {
            var data = new YesNoPopupManager.Data()
            {
                Title = "Отключить обучение?",
                Description = "Мы рекомендуем вам прочитать обучение, вы сможете вернуться к обучению в настройках",
                OnYes = OnYes,
                OnNo = OnNo,
                NoRed = false
            };
            
            _transitions.Popup.Open(data);
        }

        private void OnNo()
        {
            
        }

        private void OnYes()
        {
            // Clears the pending quest before saving so only the stop flag carries the choice.
            _isStartQuest = null;
            _isStop = true;
            Save();
            _questSignals.ResetStates.Dispatch(START_QUESTS);
        }

        private void Load()
        {
            // A missing key leaves the flag false; otherwise the first array element is used.
            var result = _dataService.GetForKey<bool[]>(SAVE_KEY, out var isStop);
            _isStop = result ? isStop[0] : false;
        }

        private void Save()
        {
            _dataService.SetValue(SAVE_KEY, new []{_isStop});
        }

        public class Transitions
        {
            public readonly OpenSignal<YesNoPopupManager, YesNoPopupManager.Data> Popup;
        }
    }
}
