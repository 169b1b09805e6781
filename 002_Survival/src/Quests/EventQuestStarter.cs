using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using Acme.Extensions;
using Acme.Gui.Controllers;
using LoadLevelManager.Signals;
using Quests.Enums;
using Quests.Signals;
using Statistics.Signals;
using Survival.Views.UIView;
using UnityEngine;
using Zenject;

namespace Quests
{
    public class EventQuestStarter
    {
        const string END_TUTORIAL = "BuildWalls";

        public static bool REMOTE_RAFT_MAY_DESTROY;
        public static bool REMOTE_RAFT_MAY_DROP;
        const string SAVE_EVENTS = "save.started.event.quests";
        const string SAVE_EVENTS2 = "save.deffered.event.quests";

        readonly StatisticsHappened _statisticsChange;
        readonly UnloadLevel _unloadLevel;
        readonly QuestsDatabase _questsDb;
        readonly QuestSignals _questSignals;
        readonly IDataService _dataService;
        readonly QuestManager _questManager;
        readonly WindowsController _windows;

        List<Quest> _eventQuest;
        static List<string> _lastStartedQuests;
        Queue<string> _defferedQuests;

        public static bool ISLAND_DROP_QUEST => QuestFields.Instance.IslandDropStarted;

        void OnStatisticsChange(string name, int value)
        {
            var neededQuests = GetNeededQuests(name, value);
            if (neededQuests == null) return;
            foreach (var quest in neededQuests)
            {
                StartQuest(quest.Uid);
            }

            CheckTutorialEnd();
            CheckMayDestroyRemoteRaft();
            CheckMayDropRemoteRaft();
            CheckMapOpenWindow(name);
        }

        void CheckMapOpenWindow(string name)
        {
            if (name == "open.map.window" && !ISLAND_DROP_QUEST && _dataService.Load("tutorial.ended") == "true")
            {
                StartQuest(CharacterMovementControllers.FirstTimeMovementController.ISLAND_DROP_QUEST_NAME);
                StartQuest(Tutorial.TutorialManager.OPEN_MAP_ISLAND_DROP);
            }
        }

        void StartQuest(string name)
        {
            if (_questManager.Quests.Contains(name))
            {
                var quest = _questManager.Quests.GetQuestByName(name);
                if (quest.Parameters.EventStart.Compare("new.level.load") && _unloadLevel.IsWriting())
                {
                    _defferedQuests.Enqueue(name);
                }
                else
                    quest.Start();
            }
            else
            {
#if LOG
                Debug.Log("No such quest: " + name);
#endif
            }
        }

        List<Quest> GetNeededQuests(string name, int value)
        {
            if (name == LevelGenerator.PropertyConsts.LEVEL_CONST)
            {
                return _eventQuest.FindAll(x => x.EventStart.Compare(name)).FindAll(x => int.Parse(x.EventValue) == value);
            }

            return _eventQuest.FindAll(x => x.EventStart.Compare(name));
        }

        void CheckTutorialEnd()
        {
        }

        void CheckMayDestroyRemoteRaft() { }

        void CheckMayDropRemoteRaft() { }

        bool IsAlreadyStart(string eventName)
        {
            if (eventName.Compare("new.level.load"))
            {
                return !_lastStartedQuests.Contains(eventName);
            }

            return true;
        }

        void SaveLastQuests(string name)
        {
            _lastStartedQuests.Add(name);
            _dataService.Save(SAVE_EVENTS, _lastStartedQuests.GetString());
        }

        void LoadLastQuests()
        {
            if (!_dataService.Contains(SAVE_EVENTS))
            {
                _lastStartedQuests = new List<string>();
                return;
            }

            _lastStartedQuests = _dataService.Load(SAVE_EVENTS).GetList();
        }

        public void Clear()
        {
            SaveDefferedQuests();
            Unlisten();
        }

        void SaveDefferedQuests()
        {
            int count = _defferedQuests.Count;
            if (count == 0) return;
            string[] arr = new string[count];
            for (int i = 0; i < arr.Length; i++)
                arr[i] = _defferedQuests.Dequeue();

            string str = JsonUtility.ToJson(new QuestsForSave {Quests = new List<string>(arr)});
            _dataService.Save(SAVE_EVENTS2, str);
        }

        void LoadDefferedQuests()
        {
            if (!_dataService.Contains(SAVE_EVENTS2)) return;
            var str = _dataService.Load(SAVE_EVENTS2);
            var quests = JsonUtility.FromJson<QuestsForSave>(str);
            for (int i = 0; i < quests.Quests.Count; i++)
            {
                _questManager.Quests.GetQuestByName(quests.Quests[i])?.Start();
            }

            _dataService.RemoveKey(SAVE_EVENTS2);
        }

        void Unlisten() => _statisticsChange.Unlisten(OnStatisticsChange);

        [System.Serializable] class QuestsForSave
        {
            public List<string> Quests;
        }
    }
}
