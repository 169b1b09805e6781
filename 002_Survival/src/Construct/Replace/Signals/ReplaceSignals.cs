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
    }
}
