/*
 * Drives the replace HUD panel for taking a building up and putting it elsewhere. Listen connects
 * the replace signals, level unload and the view's buttons to private handlers, and Unlisten
 * undoes each of them. The handlers send ReplaceSignals dispatches, flip the panel's state flags
 * and show or hide the view. _isSelectObjectForReplace is changed only by OnChoose and Close.
 * OnInit, OnReset, OnCraft and OnAutoFinderEnable all apply one rule: the full button set shows
 * only when no craft is running, the building is not indestructible and auto mode is off.
 */
using System.Linq;
using Acme.Gui.Interfaces;
using Construct.Controllers;
using Construct.Replace.Signals;
using Construct.Replace.View;
using DefaultNamespace;
using LoadLevelManager.Signals;
using Acme.Gui.Signals;
using InteractableInterface;
using InteractableInterface.Signals;
using InteractableInterface.StandartView;
using Statistics.Signals;
using Things.Models;
using Survival;
using Survival.Drawers;
using Survival.Signals;
using Survival.Windows;
using UnityEngine;
using Zenject;

namespace Construct.Replace
{
    public class ReplacePanelManager : IHud, IPanel
    {
        public string Uid => Construct.Replace.View.ReplacePanel.PANEL_UID;

        private readonly ReplacePanel _view;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly ReplaceSignals _replaceSignals;
        private readonly PressButton _pressButton;
        private readonly ArmsDrawer _arms;
        private readonly INewBuild _newBuild;
        private readonly Items _items;
        private readonly ChangeModeBuilder _changeModeBuilder;
        private readonly UnloadLevel _unloadLevel;
        private readonly Transitions _transitions;

        /// <summary>
        /// True while the player is picking a building to take for moving. OnChoose toggles it, and
        /// Close forces it back to false.
        /// </summary>
        private bool _isSelectObjectForReplace;
        private bool _isCraftNow;
        /// <summary>
        /// In the shown code this is only ever set, to false, inside Cancel.
        /// </summary>
        private bool _isIndestructible;
        /// <summary>
        /// Remembered so the next highlight can despawn this object's outline before a new one
        /// spawns.
        /// </summary>
        private GameObject _lastSelectedObjectForReplace;

        public void Attach(Transform parent)
        {
            _view.transform.SetParent(parent);
        }

        /// <summary>
        /// Leaving the HUD runs the same path as the cancel button, so the arms come back and
        /// selection ends.
        /// </summary>
        public void Detach() => Cancel();

        public void Listen()
        {
            _replaceSignals.InitReplace.AddListener(OnInit);
            _replaceSignals.ResetReplace.AddListener(OnReset);
            _replaceSignals.HighLight.AddListener(OnHighLight);
            _replaceSignals.CraftBuilding.AddListener(OnCraft);
            _unloadLevel.AddListener(OnUnloadLevel);
            _changeModeBuilder.Initialize();
            _view.Listen(
                onCancel: Cancel,
                onRotate: Rotate,
                onReplace: Replace,
                onRemove: Remove,
                onAutoFinder: OnAutoFinderEnable,
                onGetForReplace: GetForReplace
            );
        }

        public void SetInteractable(string uid)
        {
            _view.SetInteractable(uid);
        }

        /// <summary>
        /// Returns true when the id of the building in GameObject2Skeleton converts to Enter, Store
        /// or Portal.
        /// </summary>
        private bool IsIndestructibleStation()
        {
            var constructionStationType = new[]
                {CommonBuildingIds.Enter, CommonBuildingIds.Store, CommonBuildingIds.Portal};

            return constructionStationType.Contains(GameObject2Skeleton.BuildingId.AsCommonBuildingIds());
        }

        /// <summary>
        /// Both branches call OnChoose, which flips the flag, so the branch taken depends on the
        /// value before the flip. For example, if the flag was false, OnChoose makes it true, the
        /// view is enabled, and ShowGetForReplace(true) leaves only the cancel and get buttons
        /// visible.
        /// </summary>
        private void GetForReplace()
        {
            if (_isSelectObjectForReplace)
            {
                OnChoose();

                _view.enabled = false;
            }
            else
            {
                OnChoose();

                _view.enabled = true;
            }

            _view.ShowGetForReplace(_isSelectObjectForReplace);
        }

        /// <summary>
        /// The cond argument is ignored. A null or destroyed obj only clears the previous outline,
        /// because Unity's bool conversion treats both as false.
        /// </summary>
        private void OnHighLight(bool cond, GameObject obj)
        {
            if (_lastSelectedObjectForReplace)
                HighLightController.Despawn(_lastSelectedObjectForReplace);

            _lastSelectedObjectForReplace = obj;
            if (_lastSelectedObjectForReplace)
                HighLightController.Spawn(_lastSelectedObjectForReplace, ColorScriptable.highlightedObject);
        }

        public void Unlisten()
        {
            _replaceSignals.InitReplace.RemoveListener(OnInit);
            _replaceSignals.ResetReplace.RemoveListener(OnReset);
            _replaceSignals.HighLight.RemoveListener(OnHighLight);
            _replaceSignals.CraftBuilding.RemoveListener(OnCraft);
            _unloadLevel.RemoveListener(OnUnloadLevel);

            _view.Unlisten();
        }

        /// <summary>
        /// After closing, the Items collection is emptied and refilled with one Rubidium item built
        /// with 0.
        /// </summary>
        private void OnUnloadLevel()
        {
            Close();

            _items.Clear();
            _items.Add(new Item(CommonItemId.Rubidium, 0));
        }

        /// <summary>
        /// If a pick is in progress, Cancel only toggles it off and returns without Close, so
        /// replace mode stays on. Otherwise it releases the pressed button when that button is held
        /// and then closes the panel.
        /// </summary>
        private void Cancel()
        {
            _isIndestructible = false;

            _view.ShowCancel();

            _arms.gameObject.SetActive(true);
            _arms.Set();

            _replaceSignals.ReplaceIt.Dispatch(GameObject2Skeleton.Sections, false, false);

            if (IndicatorForCraftController.Controller)
                IndicatorForCraftController.Controller.IsCraftNow.Set(false);

            if (_isSelectObjectForReplace)
            {
                OnChoose();

                return;
            }

            if (_pressButton.Cond)
                _pressButton.Dispatch(false);

            Close();
        }

        /// <summary>
        /// This order tells listeners that replace mode ended. The ResetReplace listener in
        /// ReplaceSignals also sets IsReplace to false. The selected building's interactable cond
        /// is switched off before the reference is cleared.
        /// </summary>
        private void Close()
        {
            _replaceSignals.InitReplace.Dispatch(false);

            _replaceSignals.ReplaceIt.Dispatch(GameObject2Skeleton.Sections, false, false);

            _replaceSignals.ResetReplace.Dispatch();

            _isSelectObjectForReplace = false;

            if (Skeleton2GameObject.SelectedBuilding)
            {
                var interactable = Skeleton2GameObject.SelectedBuilding.GetComponentObligatory<InteractableComponent>();

                if (interactable.view.cond.Get())
                    interactable.view.cond.Set(false);

                Skeleton2GameObject.SelectedBuilding = null;
            }

            if (IndicatorForCraftController.Controller)
                IndicatorForCraftController.Controller.IsCraftNow.Set(false);

            _view.HideAll();
        }

        /// <summary>
        /// The buttons hide for 0.5 s and then all reappear. Each section turns 45° about Y, so
        /// eight presses make a full turn, and its position is saved after the turn.
        /// </summary>
        private void Rotate()
        {
            _view.StartReload(0.5f);

            foreach (var element in GameObject2Skeleton.Sections)
            {
                var building = element.Value;
                building.transform.localEulerAngles += new Vector3(0, 45, 0);
                building.GetComponentObligatory<ConstructionHandler>().SavePoint(building.transform.position);
            }
        }

        /// <summary>
        /// The selected building's placement resistance is computed with the flag true before the
        /// buttons hide.
        /// </summary>
        private void Replace()
        {
            EnvironmentObjectPlacementService.CalculateEnvironmentPlacementResistance(
                GameObject2Skeleton.SelectedBuilding.GetComponentObligatory<ConstructionHandler>(),
                true
            );
            _view.HideAll();
        }

        /// <summary>
        /// Cancels first, then hides the buttons and shows them all again after delay seconds.
        /// </summary>
        private void Reload(float delay)
        {
            Cancel();

            _view.StartReload(delay);
        }

        /// <summary>
        /// This first dispatch carries the yes/no popup callbacks. Confirmation comes back through
        /// OnYes, which sends the plain removal.
        /// </summary>
        private void Remove()
        {
            _replaceSignals.RemoveBuilding.Dispatch(GameObject2Skeleton.SelectedBuilding,
                WindowButtonCallbacks<YesNoPopupManager>.Custom(_transitions.YesNoPopup, OnYes));
        }

        /// <summary>
        /// Reload with 0.2 s runs Cancel before the removal is dispatched.
        /// </summary>
        private void OnYes()
        {
            Reload(0.2f);

            _replaceSignals.RemoveBuilding.Dispatch(GameObject2Skeleton.SelectedBuilding);
        }

        /// <summary>
        /// If a building is selected, turning auto mode on makes ShowIfSelect receive false, which
        /// starts the animated hide. Turning it off again shows the buttons unless a craft is
        /// running or the building is indestructible.
        /// </summary>
        private void OnAutoFinderEnable()
        {
            _changeModeBuilder.IsAutoModeEnable = !_changeModeBuilder.IsAutoModeEnable;
            _view.SetAutoFinderEnable(_changeModeBuilder.IsAutoModeEnable);

            if (!Skeleton2GameObject.SelectedBuilding) return;

            _view.ShowIfSelect(!_isCraftNow && !_isIndestructible && !_changeModeBuilder.IsAutoModeEnable);
        }

        /// <summary>
        /// Sends the open statistic every time, whether the buttons end up shown or hidden.
        /// </summary>
        private void OnInit()
        {
            _view.ShowIfSelect(!_isCraftNow && !_isIndestructible && !_changeModeBuilder.IsAutoModeEnable);
            SendOpenStatistics();
        }

        /// <summary>
        /// Setting _isCraftNow first means ShowIfSelect always receives false here, so the buttons
        /// always hide.
        /// </summary>
        private void OnCraft()
        {
            _isCraftNow = true;

            _view.ShowIfSelect(!_isCraftNow && !_isIndestructible && !_changeModeBuilder.IsAutoModeEnable);
            SendCloseStatistics();
        }

        private void SendOpenStatistics()
        {
            _statisticsAdd.Dispatch("construct_take_for_move", "open");
        }

        private void SendCloseStatistics()
        {
            _statisticsAdd.Dispatch("construct_take_for_move", "close");
        }

        /// <summary>
        /// Blinking is set only while the view is active. The pressed-button signal always mirrors
        /// the new flag.
        /// </summary>
        private void OnChoose()
        {
            _isSelectObjectForReplace = !_isSelectObjectForReplace;

            _replaceSignals.ChooseReplace.Dispatch(_isSelectObjectForReplace);

            if (_view.IsActive())
                _view.SetBlinking(_isSelectObjectForReplace);

            _pressButton.Dispatch(_isSelectObjectForReplace);
        }

        /// <summary>
        /// Clears the craft flag so a selected building can show its buttons again. Nothing is
        /// shown when no building is selected.
        /// </summary>
        private void OnReset()
        {
            _arms.Set();
            _isCraftNow = false;

            if (!Skeleton2GameObject.SelectedBuilding) return;

            _view.ShowIfSelect(!_isCraftNow && !_isIndestructible && !_changeModeBuilder.IsAutoModeEnable);
        }

        /// <summary>
        /// Holds the yes/no popup open signal that Remove passes with its first removal dispatch.
        /// </summary>
        public class Transitions
        {
            public readonly OpenSignal<YesNoPopupManager, YesNoPopupManager.Data> YesNoPopup;
        }
    }
}
