/*
 * Runs timed journeys of map owners, persists them through the data service under a per-map key,
 * and reports each journey's position as game time passes. Initialize subscribes to the path
 * signals and then loads saved journeys. Loading rebuilds each route in PathCalculator through
 * PathFinder. CreatePath finds a route, registers it, stores a PathData whose finish time comes
 * from the energy data, and dispatches the creation and update signals. Each Step runs
 * UpdatePaths, which turns elapsed time into a progress fraction, dispatches the matching point,
 * and marks a journey Done at progress 1. On level unload, Unlisten removes every listener that
 * Initialize added.
 */
using System;
using System.Collections.Generic;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.Energy;
using Survival.GlobalMap.Pathway.Data;
using Survival.GlobalMap.Pathway.View;
using Acme.Cloud.DataService.Interfaces;
using LoadLevelManager.Signals;
using Spreadsheets.Stepables;
using Spreadsheets.Time;
using UnityEngine;
using Zenject;

namespace Survival.GlobalMap.Pathway
{
    public class PathController : IStepable, IInitializable
    {
        private readonly PathDistance _pathDistance;
        private readonly CreatePath _createPath;
        private readonly PathCreated _pathCreated;
        private readonly UpdatePath _updatePath;
        private readonly PathDone _pathDone;
        private readonly EnergyData _energyData;
        private readonly IDataService _dataService;
        private readonly EnergyDistributor _energyDistributor;
        private readonly PathCalculator _pathCalculator;
        private readonly PathFinder _pathFinder;
        private readonly PathsViewer _pathsViewer;
        private readonly UnloadLevel _unLoadLevel;
        private readonly BaseTimeProvider _timeProvider;

        /// <summary>
        /// Set in Initialize before Load runs, because Load and every Save use it.
        /// </summary>
        private string _saveKey;

        /// <summary>
        /// The whole list is written back on each Save, so in-memory edits persist only after a
        /// Save call.
        /// </summary>
        private List<PathData> _pathData;
        /// <summary>
        /// Created fresh in LoadPaths and read by ClearForDelete.
        /// </summary>
        private List<PathData> _forDelete;
        
        public void Initialize()
        {
            _pathDistance.AddListener(PathDistance);
            _createPath.AddListener(CreatePath);
            _updatePath.AddListener(Change);
            _unLoadLevel.AddListener(Unlisten);

            // The map id in the key keeps each map's journeys in a separate save slot.
            _saveKey = $"PathController_SAVE_PATH_{GlobalMapConstant.MAP_ID_FOR_SAVE}";

            Load();
        }

        private void Unlisten()
        {
            _pathDistance.RemoveListener(PathDistance);
            _createPath.RemoveListener(CreatePath);
            _updatePath.RemoveListener(Change);
            _unLoadLevel.RemoveListener(Unlisten);
        }

        public bool IsPaused { get; }

        public void Step()
        {
            UpdatePaths();
        }

        private void PathDistance(PathOwner owner, MapPoint start, MapPoint end, Action<PathOwner, MapPoint, float> callback)
        {
            // Measures a route without registering it, so PathCalculator's stored routes are left
            // unchanged.
            var distance = PathCalculator.GetFullLength(_pathFinder.FindPath(start, end));

            callback?.Invoke(owner, end, distance);
        }

        private void CreatePath(PathOwner owner, MapPoint start, MapPoint end, bool isSpeedUp)
        {
            var findedPath = _pathFinder.FindPath(start, end);

            // A missing or empty route is logged and dropped: nothing is saved and no signal is
            // sent.
            if (findedPath == null || findedPath.Count == 0)
            {
                DevLogger.Log($"FINDED PATH WAS NULL", "PATHS");
                return;
            }

            DevLogger.LogSet("F_PATH_S_X", findedPath[0].x, "PATHS");
            DevLogger.LogSet("F_PATH_S_Y", findedPath[0].y, "PATHS");
            DevLogger.LogSet("F_PATH_S_Z", findedPath[0].z, "PATHS");
            DevLogger.LogSet("F_PATH_F_X", findedPath[findedPath.Count - 1].x, "PATHS");
            DevLogger.LogSet("F_PATH_F_Y", findedPath[findedPath.Count - 1].y, "PATHS");
            DevLogger.LogSet("F_PATH_F_Z", findedPath[findedPath.Count - 1].z, "PATHS");
            // The returned length feeds GetTicksForPath below. Dividing its ticks by
            // TimeSpan.TicksPerSecond (10,000,000) gives seconds, so 1,200,000,000 ticks put
            // FinishTime 120 s after StartTime.
            var distance = _pathCalculator.AddPath(owner, findedPath);
            // The opposite owner gets its own copy of the list, so the two calculator entries do
            // not share one list object.
            var distanceForBack = _pathCalculator.AddPath(owner.GetOppositeFor(), new List<UnityEngine.Vector3>(findedPath));
            var isForBack = false;

            if (distanceForBack < distance)
            {
                distance = distanceForBack;

                isForBack = true;
            }

            // The span is the one at the owner's own speed: a sped-up journey's CorrectSpeed runs
            // through it five times as fast (GetProgress).
            var path = new PathData
            {
                OwnerType    = owner.Type,
                OwnerId      = owner.ID,
                Start     = isForBack ? end : start,
                End    = isForBack ? start : end,
                Energy       = _energyData.TotalEnergy,
                CorrectSpeed = isSpeedUp ? 5 : 1,
                StartTime    = _timeProvider.TimeProvider.CurrentTimeUnixSec,
                FinishTime   = _timeProvider.TimeProvider.CurrentTimeUnixSec + _energyData.GetTicksForPath(owner, distance) / TimeSpan.TicksPerSecond
            };

            // The journey is stored and the list saved before the created and update signals are
            // dispatched.
            Save(path);

            _pathCreated.Dispatch(owner, isForBack ? end : start);

            // Through the listener added in Initialize, this also runs Change for the same owner,
            // which only acts for Tanyusha.
            _updatePath.Dispatch(owner);

            // Reports a first position right away instead of waiting for the next Step.
            UpdatePaths();
        }

        private void Change(PathOwner owner)
        {
            // For Tanyusha, the saved journey is found by its key and its route is found again and
            // re-registered. Without a saved journey nothing happens.
            if (owner.Type == OwnerTypes.Tanyusha)
            {
                var tanyushaKey = PathInformerPath.GetTanyushaKey();
                var path = _pathData.Find(p => p.OwnerId == tanyushaKey);

                if (path == null)
                    return;

                _pathCalculator.AddPath(owner, _pathFinder.FindPath(path.Start, path.End));
            }
        }

        private void Save(PathData data)
        {
            _pathData.Add(data);

            Save();
        }

        private void Save()
        {
            _dataService.Save(_saveKey, new PathDataForSave(_pathData));
        }

        private void Load()
        {
            // A missing save gives an empty list.
            _pathData = _dataService.Get<PathDataForSave>(_saveKey)?.Get() ?? new List<PathData>();

            var delete = new List<PathData>();

            foreach (var p in _pathData)
            {
                if (p.Type == PathTypes.Unit)
                {
                    // Unit journeys are kept while IsPassed reports that FinishTime plus ten
                    // minutes has not gone by; the rest are collected for removal.
                    if (!_timeProvider.TimeProvider.CurrentTimeUnixSec.IsPassed(p.FinishTime + Constants.Secs.MINUTE * 10))
                        continue;

                    delete.Add(p);
                }
            }

            // Removal happens after the foreach, because removing from a List while enumerating it
            // throws.
            for (var i = 0; i < delete.Count; i++)
                _pathData.Remove(delete[i]);

            LoadPaths(new PathDataForSave(_pathData));
        }

        private void LoadPaths(PathDataForSave paths)
        {
            // Also resets _forDelete. Each saved journey's route is registered in turn, so when
            // one owner has several journeys, the last one in the list wins in PathCalculator.
            _pathData         = paths?.Get() ?? new List<PathData>();
            _forDelete        = new List<PathData>();
            
            foreach (var p in _pathData)
            {
                _pathCalculator.AddPath(p.Owner, _pathFinder.FindPath(p.Start, p.End));
            }
        }

        private void DeletePath(PathOwner owner, MapPoint finish)
        {
            // Counts undone journeys of this owner to this finish whose speed is below the fight
            // speed constant.
            var firstPaths = _pathData.FindAll(
                p => p.Owner == owner && p.End == finish && p.Done == false &&
                    p.CorrectSpeed < Constants.P_LINE_FIGHT_CORRECT_SPEED);

            // With more than one such journey, the first of them is removed. Otherwise, the first
            // undone match of any speed is removed. Outdoorsman journeys release their energy
            // either way.
            if (firstPaths.Count > 1)
            {
                var matchIndex = _pathData.FindIndex(
                    p => p.Owner == owner && p.End == finish && p.Done == false &&
                        p.CorrectSpeed < Constants.P_LINE_FIGHT_CORRECT_SPEED);

                if (_pathData[matchIndex].OwnerType == OwnerTypes.Outdoorsman)
                    _energyDistributor.Free(_pathData[matchIndex]);

                _pathData.RemoveAt(matchIndex);
            }
            else
            {
                for (var i = 0; i < _pathData.Count; i++)
                {
                    var path = _pathData[i];

                    if (path.Owner == owner && path.End == finish && path.Done == false)
                    {
                        if (path.OwnerType == OwnerTypes.Outdoorsman)
                            _energyDistributor.Free(path);
                        _pathData.RemoveAt(i);
                        i--;

                        break;
                    }
                }
            }

            // Both the owner's route and its opposite's are cleared, matching the pair CreatePath
            // registers.
            _pathCalculator.Delete(owner);
            _pathCalculator.Delete(owner.GetOppositeFor());

            Save();
        }

        private void UpdatePaths()
        {
            for (var i = 0; i < _pathData.Count; i++)
            {
                var item = _pathData[i];
                var now  = _timeProvider.TimeProvider.CurrentTimeUnixSec;
                var time = _timeProvider.TimeProvider.CurrentTimeUnixSec - item.StartTime;

                // Outdoorsman journeys are passed to Ready once elapsed time exceeds their
                // duration plus the start delay constant plus 5 s. This check runs before the Done
                // check, so it repeats on every step for finished journeys too.
                if (_pathData[i].OwnerType == OwnerTypes.Outdoorsman && time >= (item.FinishTime - item.StartTime) + Constants.P_OUTDOORSMAN_DELTAY_START + 5)
                {
                    _energyDistributor.Ready(_pathData[i]);
                }

                if (item.Done || item.ForDelete)
                    continue;

                // A journey with a Delay stays silent until StartTime + Delay.
                if (item.StartTime + item.Delay > now)
                    continue;

                var progress = GetProgress(item, now);

                _pathDone.Dispatch(item.Owner, _pathCalculator.GetPoint(item.Owner, progress), progress);

                // A finished journey is marked Done and saved. It then stays in the list but is
                // skipped from then on.
                if (progress >= 1)
                {
                    item.Done = true;

                    Save();
                    continue;
                }
            }
        }

        /// <summary>
        /// Progress is the time since the delayed start, times the speed, over the span from the
        /// delayed start to FinishTime, clamped to 0..1. For start 100, delay 0, finish 220 and now
        /// 160: speed 1 gives 60/120 = 0.5, and speed 5 gives 2.5, clamped to 1.
        /// </summary>
        private double GetProgress(PathData path, long now)
        {
            var time  = (double)(now - (path.StartTime + path.Delay));
            var speed = 1D;
            var points = _pathCalculator.GetPoint(path.Owner, 1);

            // Unit journeys use CorrectSpeed. For others, speed is the distance from the route's
            // end point to a fixed point, clamped to 0.002..0.008 and multiplied by 60, so it
            // falls between 0.12 and 0.48.
            speed = path.Type == PathTypes.Unit ? path.CorrectSpeed : Math.Clamp(Vector3.Distance(points, Constants.StartPointForCalcs), 0.002F, 0.008F) * 60;

            return Math.Min(Math.Max(0, time * speed / (path.FinishTime - (path.StartTime + path.Delay))), 1F);
        }

        private void ClearForDelete()
        {
            for (var i = 0; i < _forDelete.Count; i++)
            {
                var re = _forDelete[i];
                // An entry is due once it is marked ForDelete and its finish plus the recruit add
                // time has passed, or once it is Done and its finish plus delay has passed.
                var timeVerification = re.ForDelete && re.FinishTime + Constants.RECRUIT_ADD_TIME_S <= _timeProvider.TimeProvider.CurrentTimeUnixSec
                    || re.Done && _timeProvider.TimeProvider.CurrentTimeUnixSec >= re.FinishTime + re.Delay;

                if (timeVerification)
                {
                    if (re.OwnerType == OwnerTypes.Outdoorsman)
                    {
                        // When Free returns false, the Outdoorsman journey is queued in
                        // ReadyForDelete.
                        if (!_energyDistributor.Free(re))
                            _energyDistributor.ReadyForDelete.Add(re);
                    }

                    _forDelete.RemoveAt(i);
                    _pathData.Remove(re);
                    i--;

                    Save();

                    continue;
                }

                // Recruit entries that are not yet due keep reporting their position.
                if (re.Type == PathTypes.Recruit)
                {
                    _pathDone.Dispatch(re.Owner, _pathCalculator.GetPoint(re.Owner, GetProgress(re, _timeProvider.TimeProvider.CurrentTimeUnixSec)), GetProgress(re, _timeProvider.TimeProvider.CurrentTimeUnixSec));
                }
            }
        }

        /// <summary>
        /// Uses the owner's first journey. The result turns negative once FinishTime has passed and
        /// is 0 when the owner has no journey.
        /// </summary>
        public long GetTimeToFinish(PathOwner owner)
        {
            for (var i = 0; i < _pathData.Count; i++)
            {
                var path = _pathData[i];

                if (path.Owner != owner)
                    continue;

                return path.FinishTime - _timeProvider.TimeProvider.CurrentTimeUnixSec;
            }

            return 0;
        }

        /// <summary>
        /// Returns the End of the owner's first journey, or a default MapPoint when there is none.
        /// </summary>
        public MapPoint GetFinishPoint(PathOwner owner)
        {
            for (var i = 0; i < _pathData.Count; i++)
            {
                var path = _pathData[i];

                if (path.Owner != owner)
                    continue;

                return path.End;
            }

            return default;
        }
    }
}
