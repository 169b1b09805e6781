/*
 * Runs the building relocation flow every frame as a Zenject ITickable. Tick returns early while a
 * station process runs, while no preview item exists, or while the current replace signal blocks
 * input. Otherwise it first calls InitReplacer, which fires InitReplaceSignal and subscribes
 * ChooseForReplaceBuilding under CHOOSE. On later frames, holding the left mouse button commits
 * through ReplaceNow, and releasing the right button resets. ReplaceNow and ReplaceMarker clear
 * the preview, the station binding and both flags together.
 */
using System.Linq;
using Survival.Controllers;
using UnityEngine;
using Zenject;
using Construct.Replace.Signals;

namespace DefaultNamespace
{
    public class NewBuildProxyReplacer : ITickable
    {
        private const string INIT = "ReplaceBuilding.Init";
        /// <summary>
        /// The same key is used to subscribe in InitReplacer and to unsubscribe in ResetReplacer.
        /// </summary>
        private const string CHOOSE = "ReplaceBuilding.Choose";
        
        private readonly global::Construct.Replace.Signals.ReplaceSignals _replaceSignals;
        private readonly INewBuildReplacer _buildReplacer;
        private readonly INewBuild _newBuild;
        private readonly INewBuildPreview _buildPreview;
        private readonly StationManager _stationManager;
        
        /// <summary>
        /// Set between InitReplacer and ResetReplacer. Most handlers here return early while it is
        /// false.
        /// </summary>
        private bool _isReplacerActive;
        /// <summary>
        /// Set by RotateBuilding. While it is set, Tick ignores mouse input until a blocking signal
        /// arrives or a teardown clears it.
        /// </summary>
        private bool _isMoverActivate;
        
        private void InitReplacer()
        {
            // While the current signal is NoReplaceSignal, nothing happens, and Tick calls this
            // again on each later frame.
            if(_replaceSignals.Current.Equals(NoReplaceSignal.SIGNAL)) return;
            
            _replaceSignals.Fire(new InitReplaceSignal());
            _isReplacerActive = true;
            _replaceSignals.Subscribe(CHOOSE, ChooseForReplaceBuilding);
        }

        private void ResetReplacer()
        {
            // The guard makes repeated resets fire ResetReplaceSignal and unsubscribe only once.
            if(!_isReplacerActive) return;
            
            _replaceSignals.Fire(new ResetReplaceSignal());
            _replaceSignals.Unsubscribe(CHOOSE);
            _isReplacerActive = false;
        }
        
        private void RemoveBuilding()
        {
            if(_buildPreview.CurrentItemWrapper is null) return;
            
            // The first data value of the preview item is compared with InstanceId to find the
            // building being moved.
            var instanceId = _buildPreview.CurrentItemWrapper.ItemModelData.Data[0].Value;
            var some = _newBuild.Datas.FirstOrDefault(z => z.InstanceId == instanceId);
            
            if(some is null) return;
            
            _buildPreview.RollBack();
            _stationManager.ActiveProcess = false;
            ResetReplacer();   
        }

        private void RotateBuilding()
        {
            if(_buildPreview.CurrentItemWrapper is null) return;
            
            // Each call subtracts 90 from the stored rotation, so 0 becomes -90 and then -180. The
            // object and the preview are then refreshed to match.
            _buildPreview.CurrentItemWrapper.TransformationModule.Data
                .Transformations[BuildingPreview.Constants.ROTATION] =
                (float) _buildPreview.CurrentItemWrapper.TransformationModule.Data.Transformations[
                    BuildingPreview.Constants.ROTATION] - 90f;
                    
            _buildPreview.TransformInstantiatedObject();
            _buildPreview.ItemPreview.UpdateRotation();
            _isMoverActivate = true;
        }

        private bool IsBadSignal()
        {
            var navigation = _replaceSignals.Current.Equals(NavigationBackSignal.SIGNAL);
            var tablet = _replaceSignals.Current.Equals(TabletSignal.SIGNAL);
            var store = _replaceSignals.Current.Equals(StoreSignal.SIGNAL);
            var hint = _replaceSignals.Current.Equals(HintSignal.SIGNAL);
            
            return navigation || tablet || store || hint;
        }
        
        public void Tick()
        {
            var station = _stationManager.IsActiveProcess;
            
            if(station) return;
            
            var building = _buildPreview.CurrentItemWrapper is null;
            var signal = IsBadSignal();
            
            // A blocking signal stops input only before the replacer starts. Once it is active,
            // the same signal lets the _isMoverActivate check below pass.
            if(signal && !_isReplacerActive) return;

            // This check comes before the mover and binding checks, so a right-button release
            // cancels whenever a preview exists.
            if (!building && Input.GetMouseButtonUp(1))
            {
                ResetReplacer();
                return;
            }
            
            if(!signal && _isMoverActivate) return;
            
            if(building) return;
            
            if(!_stationManager.Binded) return;
             
            if (!_isReplacerActive)
            {
                InitReplacer();
                return;
            }
            
            // GetMouseButton is true on every frame the button is held. ReplaceNow clears the
            // preview, so later frames stop at the preview check.
            if (Input.GetMouseButton(0))
            {
                ReplaceNow();
                return;
            }
        }

        /// <summary>
        /// Fires a marker for every signal, with instance id 0 unless a BuildReplaceSignal supplies
        /// one. Remove and rotate also end with a marker of 0.
        /// </summary>
        private void ChooseForReplaceBuilding()
        {
            if(!_isReplacerActive) return;
            
            var some = new ReplaceMarker(0);

            switch (_replaceSignals.Current)
            {
                case NoReplaceSignal _:
                case NavigationBackSignal _:
                case TabletSignal _:
                case StoreSignal _:
                case global::Construct.Replace.Signals.UISignal _:
                case RepositionCompleteSignal _:
                    break;
                
                case BuildReplaceSignal buildReplace:
                    some = new ReplaceMarker(buildReplace.InstanceId);
                    break;
                
                case RemoveReplaceSignal _:
                    RemoveBuilding();
                    break;
                
                case RotateReplaceSignal _:
                    RotateBuilding();
                    break;

                case ReplaceSignal _:
                    // ReplaceMarker rolls back and resets, which unsubscribes this handler before
                    // the marker below is fired.
                    ReplaceMarker(0);
                    break;
                
                default:
                    ReplaceMarker(0);
                    break;
            }

            _replaceSignals.Fire(some);
        }

        private void ReplaceNow()
        {
            if(!_isReplacerActive) return;
            if(_buildPreview.CurrentItemWrapper is null) return;
            
            // The preview is rolled back before the instance id is read, and the wrapper is still
            // set at that point.
            _buildPreview.RollBack();
            var instanceId = _buildPreview.CurrentItemWrapper.ItemModelData.Data[0].Value;
            var some = _newBuild.Datas.FirstOrDefault(z => z.InstanceId == instanceId);

            if (some is null)
            {
                _buildPreview.CurrentItemWrapper = null;
                _stationManager.ActiveProcess = false;
                _stationManager.Unbinded();
                ResetReplacer();
                _isMoverActivate = false;

                return;
            }
            
            // Only a building marked CanBeRelocated is moved, but the teardown below runs in
            // either case.
            if(some.CanBeRelocated)
            {
                _buildReplacer.Replace(instanceId);
            }

            _buildPreview.CurrentItemWrapper = null;
            _stationManager.ActiveProcess = false;
            _stationManager.Unbinded();
            ResetReplacer();
            _isMoverActivate = false;
        }

        /// <summary>
        /// Performs the same teardown as ReplaceNow without calling Replace.
        /// </summary>
        private void ReplaceMarker(int instanceId)
        {
            if(!_isReplacerActive) return;
            if(_buildPreview.CurrentItemWrapper is null) return;
            
            _buildPreview.RollBack();
            _buildPreview.CurrentItemWrapper = null;
            _stationManager.ActiveProcess = false;
            _stationManager.Unbinded();
            ResetReplacer();
            _isMoverActivate = false;
        }
    }
}
