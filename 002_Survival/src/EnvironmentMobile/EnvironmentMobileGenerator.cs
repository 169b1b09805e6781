/*
 * Periodically spawns batches of pooled environment objects for the active scene, driven by
 * per-frame ticks. Initialize loads the scene's entries, zeroes one timer per entry and picks the
 * first entry and delay. Each Tick advances all timers together; once they reach the delay, the
 * current entry's objects are popped from a pool, placed on valid ground and parented under a
 * fresh container, then a new delay is drawn and the timers are zeroed. A pause setting halts
 * ticking.
 */
using System.Collections.Generic;
using Acme.Gui.Signals;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace EnvironmentMobile
{
    public class EnvironmentMobileGenerator : IInitializable, ITickable
    {
        private EnvironmentMobileData _environmentMobileData;
        
        private IGetPosition _position;
        
        private IGenerationProperties _generationProperties;
        
        private EnvironmentMobileHitManager _environmentMobileHitManager;
        
        private readonly DiContainer _di;

        private PauseSettings _pauseSettings;

        /// <summary>
        /// Holds one timer per data entry, kept in the same order as _dataList.
        /// </summary>
        private List<float> _timers;
        private float _nextTime;
        private int _currentIndex;

        private List<EnvironmentMobileDataValue> _dataList;
        private EnvironmentMobileDataValue _data;
        private Transform _parent;
        private RaycastHit _hit;

        private bool _isPause;

        public void Initialize()
        {
            _environmentMobileData = _di.Resolve<EnvironmentMobileData>();

            var activeScene = _di.Resolve<ActiveScene>();
            _dataList = _environmentMobileData.GetValues(activeScene.sceneType);

            _generationProperties = _di.Instantiate<EnvironmentMobileGenerationProperties>();
            _position = new EnvironmentMobilePosition(_environmentMobileData);
            _environmentMobileHitManager = new EnvironmentMobileHitManager();
            
            // The timers must exist before SetNextTime reads them.
            SetTimers();
            SetNextTime();

            _pauseSettings = _di.Resolve<PauseSettings>();
            _pauseSettings.OnPause += OnPauseSettings;
        }

        private void OnPauseSettings(bool pause)
        {
            _isPause = pause;
        }

        private void SetNextTime()
        {
            // Picks the first entry whose timer has reached _nextTime. At start all timers and
            // _nextTime are 0, so entry 0 is chosen.
            for (_currentIndex = 0; _currentIndex < _dataList.Count; _currentIndex++)
            {
                if (_nextTime <= _timers[_currentIndex])
                {
                    break;
                }
            }

            _data = _dataList[_currentIndex];
            // The next delay is drawn from the chosen entry's TimeMin to TimeMax range.
            _nextTime = Random.Range(_data.TimeMin, _data.TimeMax);
            
            // Each batch gets its own new container object.
            _parent = GetParent();
        }

        private void SetTimers()
        {
            _timers = new List<float>(_dataList.Count);

            for (var i = 0; i < _dataList.Count; i++)
            {
                _timers.Add(0);
            }
        }
        
        public void Tick()
        {
            // While generation is disabled or paused, the timers stop advancing.
            if(!_environmentMobileData.IsEnable || _isPause)
                return;
            
            // Nothing runs when no entry is active, for example when the list is empty or every
            // entry is ignored.
            if(GetIndexMinTime())
                return;
            
            UpdateTimer();

            // _currentIndex is the non-ignored entry with the smallest timer, set by
            // GetIndexMinTime. All timers advance together and are reset after each batch.
            if (_timers[_currentIndex] >= _nextTime)
            {
                Generate();
                SetTimers();
            }
        }
        
        private bool GetIndexMinTime()
        {
            // 999 acts as a ceiling, so only non-ignored timers below 999 count as candidates.
            float min = 999;

            for (var i = 0; i < _dataList.Count; i++)
            {
                if (_timers[i] < min & _dataList[i].Ignore == false)
                {
                    _currentIndex = i;
                    min = _timers[i];
                }
            }

            // Returns true when no candidate was found, which tells Tick to skip the frame.
            return min >= 999;
        }

        private void UpdateTimer()
        {
            for (var i = 0; i < _dataList.Count; i++)
            {
                _timers[i] += Time.deltaTime;
            }
        }

        private void Generate()
        {
            // Makes _data.Count attempts. A failed position check skips that attempt, so a batch
            // may place fewer objects.
            for (var i = 0; i < _data.Count; i++)
            {
                Vector3 generationPosition = _position.GetPosition();
                
                if(!_generationProperties.GenerationAviailable(generationPosition, out _hit))
                    continue;

                GameObject gameObject;
                var currentScale = _data.Scale;
                
                var spawnPosition = _hit.point + Vector3.up * 200;

                var save = _di.Resolve<ResourcePreload>();
                // Objects come from the current scene's pool for the entry's HashId and are not
                // newly instantiated.
                gameObject = save.CurrentScene.EnvironmentMobilePools[_data.HashId].Pop();
                
                CreateObject(gameObject, spawnPosition, currentScale);
            }
            
            // Runs before Tick resets the timers, so SetNextTime still sees the values that
            // triggered this batch.
            SetNextTime();
        }

        private void CreateObject(GameObject prefab, Vector3 spawnPosition, float scale)
        {
            GameObject gameObject;
            
            // Adds an injected EnvironmentMobileChanger to the pooled object unless it already has
            // one from an earlier batch.
            gameObject = prefab.gameObject;
            if (gameObject.GetComponent<EnvironmentMobileChanger>() == null)
                _di.InstantiateComponent<EnvironmentMobileChanger>(gameObject);

            SetProperties(gameObject);
            
            SetPosition(gameObject, scale);
        }

        private void SetProperties(GameObject gameObject)
        {
            var gameObjectTransform = gameObject.transform;
            // Parents the object under the current batch container.
            gameObjectTransform.parent = _parent;

            DestructionObject destruct = gameObject.GetComponent<DestructionObject>();
            // The object is expected to carry a DestructionObject, which is reset with
            // Construction(0).
            destruct.Construction(0);
        }

        private void SetPosition(GameObject gameObject, float scale)
        {
            EnvironmentMobileChanger changer = gameObject.GetComponent<EnvironmentMobileChanger>();
            // Init runs before placement. Position and rotation both use _hit, the ground hit from
            // the current attempt in Generate.
            changer.Init();
            changer.ChangePosition(_hit);
            changer.ChangeRotation(_hit, _position.GetOffsetPosition(), scale);
            changer.ChangeScale(scale);
        }
        
        private Transform GetParent()
        {
            GameObject parent = new GameObject($"{typeof(EnvironmentMobileGenerator).Name}");
            // With no parent, localPosition is the world position, so the container sits at the
            // origin.
            parent.transform.localPosition = Vector3.zero;

            return parent.transform;
        }
    }
}
