using Acme.Gui.Signals;
using InteractableInterface;
using InteractableInterface.Signals;
using InteractableInterface.StandartView;
using LoadLevelManager.Signals;
using Survival;
using Survival.Drawers;
using Acme.Cloud.DataService.Interfaces;
using Survival.Signals;
using Survival.Windows;
using UnityEngine;
using Zenject;

namespace Construct.Replace.Signals
{
    public partial class ReplaceSignals : IInitializable
    {
        /// <summary>
        /// Shared replace signals. IsReplace is static and is reset both on reset and on level
        /// unload.
        /// </summary>
        private readonly UnloadLevel _unloadLevel;
        public readonly Init InitReplace;
        public readonly Choose ChooseReplace;
        public readonly Replace ReplaceIt;
        public readonly Highlight HighLight;
        public readonly Reset ResetReplace;
        public readonly Rotate RotateBuilding;
        public readonly Upgrade UpgradeBuilding;
        public readonly Remove RemoveBuilding;
        public readonly Craft CraftBuilding;

        /// <summary>
        /// A global flag: true between an init and the next reset or unload.
        /// </summary>
        public static bool IsReplace { get; private set; }

        private void OnInitReplace() => IsReplace = true;

        private void OnResetReplace() => IsReplace = false;

        private void OnUnloadLevel() => IsReplace = false;

        public void Initialize()
        {
            InitReplace.AddListener(OnInitReplace);
            ResetReplace.AddListener(OnResetReplace);
            _unloadLevel.AddListener(OnUnloadLevel);
        }

        public readonly AppEventSignal AppEvent;
        public readonly ChangeMenuSignal ChangeMenu;

        /// <summary>
        /// Whether the construction controller is free (not replacing); when it is busy, retry
        /// runs once replace mode ends.
        /// </summary>
        public bool CheckConstructionController(System.Action retry)
        {
            if (!IsReplace)
                return true;
            void Retry()
            {
                ResetReplace.RemoveListener(Retry);
                retry?.Invoke();
            }
            ResetReplace.AddListener(Retry);
            return false;
        }

        /// <summary>
        /// A window opened over the world (the crafting window) ends replace mode; closing it leaves
        /// the mode as it is.
        /// </summary>
        public void Open()
        {
            if (IsReplace)
                ResetReplace.Invoke();
        }

        public void Close()
        {
        }

        public void Dispose()
        {
            InitReplace.RemoveListener(OnInitReplace);
            ResetReplace.RemoveListener(OnResetReplace);
            _unloadLevel.RemoveListener(OnUnloadLevel);
        }

        /// <summary>
        /// The HUD's replace button: enters replace mode, or leaves it while in it.
        /// </summary>
        public void AttemptReplace()
        {
            if (IsReplace)
                ResetReplace.Invoke();
            else
                InitReplace.Invoke(false);
        }

        /// <summary>
        /// The step replace mode is at, as one state: off until it starts, then the last step signalled,
        /// by a typed signal above or by Fire.
        /// </summary>
        public ReplaceSignal Current { get; private set; } = NoReplaceSignal.SIGNAL;

        private readonly System.Collections.Generic.Dictionary<string, System.Action> _subscribed =
            new System.Collections.Generic.Dictionary<string, System.Action>();

        /// <summary>
        /// Fires a step in the replacer's form: it becomes Current; a start or a reset is the typed
        /// signal's (a reset, or a step while the mode is off, leaves it off).
        /// </summary>
        public void Fire(ReplaceSignal signal)
        {
            Current = signal is ResetReplaceSignal || !IsReplace && !(signal is InitReplaceSignal) ? NoReplaceSignal.SIGNAL : signal;
            if (signal is InitReplaceSignal && !IsReplace)
                InitReplace.Invoke(false);
            else if (signal is ResetReplaceSignal && IsReplace)
                ResetReplace.Invoke();
        }

        /// <summary>
        /// Runs the handler at each signal of the key ("ReplaceBuilding." and the step: Init as replace
        /// mode starts, Choose as a step is chosen: a choice, a turn, a removal, a put back); one
        /// handler a key.
        /// </summary>
        public void Subscribe(string key, System.Action handler) => _subscribed[key] = handler;

        public void Unsubscribe(string key) => _subscribed.Remove(key);

        private void Run(string key)
        {
            if (_subscribed.TryGetValue(key, out var handler))
                handler();
        }

        private void Step(ReplaceSignal step)
        {
            Current = step;
            Run("ReplaceBuilding.Choose");
        }

        [Inject]
        private void ListenSteps()
        {
            InitReplace.Listen(_ =>
            {
                Current = new InitReplaceSignal();
                Run("ReplaceBuilding.Init");
            });
            ResetReplace.Listen(() => Current = NoReplaceSignal.SIGNAL);
            _unloadLevel.Listen(() => Current = NoReplaceSignal.SIGNAL);
            ChooseReplace.Listen(_ => Run("ReplaceBuilding.Choose"));
            RotateBuilding.Listen(() => Step(new RotateReplaceSignal()));
            RemoveBuilding.Listen(_ => Step(new RemoveReplaceSignal()));
            ReplaceIt.Listen((_, __, ___) => Step(new ReplaceSignal()));
        }
    }
}
