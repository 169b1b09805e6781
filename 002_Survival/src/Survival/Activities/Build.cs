/*
 * Runs the build activity that places a construction. Act opens the craft mode, sets hammer
 * sounds, shows the selected tool in ToolIn state and hands the construction model from _newBuild
 * to the place finder and limits manager. Step is polled afterwards: it sets the Check flag from
 * the view model's availability and, once the construction is built, fires the stored callback.
 * That callback is OnBuildCancel, which leads to Release. Release closes the finder and limits,
 * unlocks input, resets and destroys any construction view, and clears the Check flag.
 */
using System;
using System.Linq;
using Construct.Model;
using Construct.Replace.Signals;
using Containers.Models;
using DefaultNamespace;
using DefaultNamespace.Preview;
using DefaultNamespace.Preview.Limits;
using Survival.Controllers;
using Survival.Drawers;
using Survival.Interfaces;
using Survival.Models;
using Survival.Signals;
using Things.Controllers;
using Things.Enums;
using Things.Models;
using UnityEngine;

namespace Survival.Activities
{
    public class Build : AudioActivity, IActivityNonThing
    {
        private readonly ArmsDrawer _arms;
        private readonly Statistics.Signals.StatisticsAdd _statisticsAdd;
        private readonly Transform _transform;
        private readonly PlayerManager _playerManager;
        private readonly Coordinates _coordinates;
        private readonly PlayerLookAt _lookAt;
        private readonly LockInput _lockInput;
        private readonly Stations _stations;
        private readonly ReplaceSignals _replaceSignals;
        private readonly Adrvertise.AnalyticsRaft _analyticsRaft;
        private readonly FlyView _flyView;
        private readonly NewBuildProxyBuilder _newBuild;
        private readonly FindConstructionPlace _findConstructionPlace;
        private readonly LimitsManager _limitsManager;

        /// <summary>
        /// Model of the construction being placed. It is taken from _newBuild's view in Act and set
        /// to null in Release.
        /// </summary>
        private Construction _construction;

        private string _icon;
        /// <summary>
        /// Callback that Step fires once the construction is built; SelectPlace sets it to
        /// OnBuildCancel.
        /// </summary>
        private Action _onBuild;
        private int _buildCount;

        public ThingUse Type => ThingUse.Build;

        public string Icon { get; private set; }

        private Things.Models.Item _selected;

        private bool _isCheck;
        private bool _isUse;

        public int Priority => Act_Priorites.Builder;

        private void ShowHummer()
        {
            _arms.ShowOnlyTool(_selected);
            _playerManager.ForceSetState(PlayerState.ToolIn);
            PlayRandomInAudio();
        }

        private void SelectPlace()
        {
            _statisticsAdd.Add("BJS_Select_Place");
            OnCraftBuilding(null, OnBuildCancel);
        }

        /// <summary>
        /// The cell argument is not used; placement always starts with a null cell.
        /// </summary>
        public void Act([System.Runtime.InteropServices.Optional] Cell cell)
        {
            _flyView.IsCraftMenu = true;

            // Has an effect only on the first Act, because AudioActivity keeps the first name it
            // gets.
            UpdateAudioData("Hammer");

            ShowHummer();

            // When _newBuild has no view, this yields null and the place finder is started with a
            // null construction.
            _construction = _newBuild._constructionView?.Model;
            SelectPlace();
            _statisticsAdd.Add("BJS_Building");
        }

        public bool IsUse()
        {
            return _isUse;
        }

        public void Disable()
        {
        }

        /// <summary>
        /// Reached from the place finder's cancel callback, from Step once the construction is
        /// built, or called directly. The finder and limits are disposed and input is unlocked
        /// before any construction is torn down.
        /// </summary>
        public void Release()
        {
            _findConstructionPlace.Dispose();
            _lockInput.Construct(false);
            _limitsManager.Dispose();
            _flyView.IsCraftMenu = false;

            // All three are checked because _construction may be null when Act found no view.
            if (_newBuild != null
                && _newBuild._constructionView != null
                && _construction != null)
            {
                // The model's availability, cell and built flags are reset before its view is
                // destroyed, so it carries no placement state afterwards.
                _construction.IsAvailable = false;
                _construction.Cell = null;
                _construction.IsBuilded = false;

                _newBuild._constructionView.Destroy(_transform);
                _construction = null;
            }

            PlayRandomOutAudio();
            // Clears _isCheck so Check reports false until Step runs again.
            ResetActions();
        }

        private void OnBuildCancel()
        {
            Release();
        }

        private void OnCraftBuilding(Cell cell, Action onBuild)
        {
            _onBuild = onBuild;
            // OnBuildCancel is passed to the finder as its cancel callback, so cancelling
            // placement ends in Release.
            _findConstructionPlace.Action(_construction, cell, OnBuildCancel);
            _limitsManager.Action();
            PlayRandomActionAudio();
        }

        private void ResetActions()
        {
            _isCheck = false;
        }

        public bool Check()
        {
            return _isCheck;
        }

        /// <summary>
        /// The construction built where its place was found ends the building; one that can stand where it is
        /// makes the activity usable.
        /// </summary>
        public void Step()
        {
            // With _onBuild set to OnBuildCancel, a finished build runs Release.
            if (_construction != null && _construction.IsBuilded)
                _onBuild?.Invoke();
            // Reads the view's own model rather than _construction; with no view the flag is
            // false.
            _isCheck = _newBuild._constructionView != null && _newBuild._constructionView.Model.IsAvailable;
        }

        /// <summary>
        /// The item qualifies only if it supports the Building operation and its Uid is not listed
        /// in _stations.
        /// </summary>
        public bool IsMyTool(Item item)
        {
            return item.MyOperation(OperationType.Building)
                && !_stations.IsContaints(item.Uid);
        }
    }
}
