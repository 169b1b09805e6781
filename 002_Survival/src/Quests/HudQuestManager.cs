/*
 * Declares two quest HUD panels and two value types for quest progress. HudQuestManager and
 * NewHudQuestManager both implement IHud and IPanel. HudQuestManager also implements Zenject's
 * IInitializable, so the container calls its Initialize after injection. Both classes keep
 * readonly references to quest data, views, signals and controllers, plus mutable flags such as
 * _listen, _hasChange, _new and _isSharkAttacked. QuestProgress groups StepProgress entries under
 * a quest uid.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using LoadLevelManager.Signals;
using Observer;
using Observer.Interfaces;
using Observer.Models;
using Quests.Signals;
using Quests.UI;
using Survival;
using Survival.Controllers;
using Survival.Views;
using Survival.Windows;
using UnityEngine;
using Zenject;

namespace Quests
{
    public class HudQuestManager : IHud, IPanel, IInitializable
    {
        /// <summary>
        /// Returns null, so a caller reading Uid gets no identifier from this panel.
        /// </summary>
        public string Uid
        {
            get
            {
                return null;
            }
        }

        public void Attach(Transform parent) { }

        public void Detach() { }

        public void Listen() { }

        private void OnActive() { }

        public void Initialize() { }

        /// <summary>
        /// Returns the default bool, so the panel always reports false.
        /// </summary>
        public bool IsPaused
        {
            get
            {
                bool paused;
                paused = default(bool);
                return paused;
            }
        }

        private void Dispose() { }

        public void Unlisten() { }

        public void Refresh() { }

        private void OnChange(string quest) { }

        private void OnQuest(string uid) { }

        private readonly UIHudQuestPanel _view;

        private readonly QuestManager _questManager;

        private readonly QuestsDatabase _db;

        private readonly QuestChange _onChange;

        private readonly ObserverManager _observerManager;

        private readonly QuestDone _questDone;

        private readonly UnloadLevel _unLoadLevel;

        /// <summary>
        /// A Dictionary rejects a duplicate key on Add and throws when the indexer is given a
        /// missing key, so lookups by quest uid need TryGetValue or ContainsKey first.
        /// </summary>
        private readonly Dictionary<string, QuestEntry> _questsEntries;

        private readonly MovementController _movement;

        private bool _listen;

        private List<QuestEntry> _startedQuests;

        private readonly Dictionary<string, Quest> _quests;

        /// <summary>
        /// Kept apart from _quests, so the same string key may appear in both dictionaries without
        /// conflict.
        /// </summary>
        private readonly Dictionary<string, Quest> _hiddenQuests;

        private readonly IObserverLite<bool> _useActivity;

        private bool _hasChange;
    }

    /// <summary>
    /// Because this is a struct, assignment copies Uid and the Steps reference, but the
    /// StepProgress array itself stays shared between the copies.
    /// </summary>
    public struct QuestProgress
    {
        /// <summary>
        /// Chaining to this() zero-initializes every field before the body runs, which lets the
        /// constructor leave fields unassigned without a compile error.
        /// </summary>
        public QuestProgress(string uid, StepProgress[] steps) : this() { }

        public string Uid;

        public StepProgress[] Steps;
    }

    public struct StepProgress
    {
        /// <summary>
        /// Now and Need are plain ints with no range check, and IsFinish is a separate field rather
        /// than a value computed from them.
        /// </summary>
        public StepProgress(string key, int now, int need, bool isFinish) : this() { }

        public string Key;

        public int Now;

        public int Need;

        public bool IsFinish;
    }

    public class NewHudQuestManager : IHud, IPanel
    {
        public string Uid
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the default bool, false.
        /// </summary>
        private bool _isUseActivity
        {
            get
            {
                bool useActivity;
                useActivity = default(bool);
                return useActivity;
            }
        }

        public void Attach(Transform parent) { }

        public void Detach() { }

        public void Listen() { }

        public void Unlisten() { }

        public void SetVisible(bool on) { }

        public void ShowNewQuest() { }

        public void ShowDoneQuest() { }

        public void ShowNew(bool tutorDone) { }

        private void OnQuest(bool tutorDone) { }

        private void OnSharkAttacked(bool isAttack) { }

        public void ShowButton(bool cond, QuestEntry questEntry) { }

        private void SetCounter(QuestEntry questEntry) { }

        private void ChangeQuestIcon(string icon) { }

        /// <summary>
        /// Returns null for any Quest argument, including a null one.
        /// </summary>
        public string GetQuestIcon(Quest quest)
        {
            return null;
        }

        private bool _new;

        /// <summary>
        /// Holds the OpenSignal that opens an AlertPopupManager with a string argument. The field
        /// is readonly, so only an initializer or constructor can set it.
        /// </summary>
        public class Transitions
        {
            public readonly OpenSignal<AlertPopupManager, string> AlertPopup;
        }

        private bool _isSharkAttacked;

        private Observable<bool> _observableIsUseActivity;

        private readonly QuestSignals _questSignals;

        private readonly SharkAttacked _sharkAttacked;

        private QuestEntry _currentQuest;

        private readonly QuestsDatabase _quests;

        private readonly UINewHudQuestPanel _view;

        private readonly Transitions _transitions;
    }
}
